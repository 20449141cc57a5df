/*
 * Wraps an array of LevelItem in one object; levels is null until something assigns it.
 */
using System;

[Serializable]
public class LevelItemWrapper
{
    public LevelItem[] levels { get; set; }
}
