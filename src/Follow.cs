/*
 * Takes no action and finishes on its first update after the delay.
 */
using UnityEngine;

//向前加速行驶
public class Follow : Judgement {
    public Follow() {
    }

    protected override void Dos() {
        IsDone = true;
    }
}
