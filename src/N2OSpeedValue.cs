/*
 * Holds level, upgradeable, incSpeed, gold and diamond as integers, with no logic.
 */
using UnityEngine;
public class N2OSpeedValue {
    public N2OSpeedValue() { }

    public int level { get; set; }

    public int upgradeable { get; set; }

    public int incSpeed { get; set; }

    public int gold { get; set; }

    public int diamond { get; set; }
}
