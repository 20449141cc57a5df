/*
 * Gives a set of actions percentage chances and runs at most one of them on each Roll.
 * AddProbability lays the chances end to end over 0..99, so 30 then 50 give the ranges 0–29 and
 * 30–79, and a roll of 85 then runs nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Dice {
    private class Range {
        private int start;
        private int end;

        private Action action;

        public Range(int start, int end, Action action) {
            this.start = start;
            this.end = end;

            this.action = action;
        }

        public bool Process(int target) {
            if (start <= target && target <= end) {
                action();
                return true;
            }

            return false;
        }
    }

    private List<Range> ranges;

    /// <summary>
    /// Total percent handed out so far, which is also the start of the next range.
    /// </summary>
    private int usedProbability = 0;

    public Dice() {
        ranges = new List<Range>();
    }

    public void Clear() {
        ranges.Clear();

        usedProbability = 0;
    }

    public Dice AddProbability(int probabilityInPercent, Action action) {
        // Zero or negative chances and null actions are ignored without error.
        if (probabilityInPercent <= 0 || action == null) { return this; }

        int t = usedProbability + probabilityInPercent;
        // When the total would pass 100 the call throws and leaves the earlier ranges in place.
        if (t > 100) { throw new ArgumentException("Probability expire 100. Total probability " + t); }

        ranges.Add(new Range(usedProbability, t - 1, action));
        usedProbability = t;

        return this;
    }

    public Dice Roll() {
        // Integer Random.Range excludes 100, giving 100 equally likely values, so a range of n
        // numbers fires n percent of the time.
        int r = UnityEngine.Random.Range(0, 100);

        foreach (Range range in ranges) {
            if (range.Process(r)) { break; }
        }

        return this;
    }
}
