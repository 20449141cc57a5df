/*
 * Wraps a Language array of Modellanguage entries in a public field, which is null until assigned.
 */
using System;

[Serializable]
public class ModelLanguageConfig
{
	public Modellanguage[] Language;
	
}
