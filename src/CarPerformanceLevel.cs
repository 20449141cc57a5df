/*
 * Turns a letter grade into a rank from 0 for d up to 6 for sss, ignoring case. Two grades can be
 * subtracted to get the rank gap; for example, "S" minus "b" is 4 - 2 = 2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarPerformanceLevel {
    private int levelInt;

    private static Dictionary<string, int> abn;

    public CarPerformanceLevel(string level) {
        levelInt = levelToInt(level);
    }

    private int levelToInt(string level) {
        // Null and unknown text both reach the final return 0, so they rank the same as d.
        if (level == null) { level = "???"; }
        level = level.ToLower();

        switch (level) {
            case "d":
            return 0;

            case "c":
            return 1;

            case "b":
            return 2;

            case "a":
            return 3;

            case "s":
            return 4;

            case "ss":
            return 5;

            case "sss":
            return 6;
        }

        return 0;
    }

    public static int operator -(CarPerformanceLevel a, CarPerformanceLevel b) {
        return a.levelInt - b.levelInt;
    }
}
