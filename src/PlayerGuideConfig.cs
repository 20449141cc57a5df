/*
 * Root wrapper holding the array of guide step configurations.
 */
using UnityEngine;

public class PlayerGuideConfig
{

    public GuideConfig[] GuideConfig { get; set; }
}
