/*
 * Root wrapper holding the array of UI opening configurations.
 */
using UnityEngine;

public class PlayerUIOpenConfig
{

    public UIOpenConfig[] UIOpenConfig { get; set; }
}
