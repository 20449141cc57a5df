/*
 * Takes no action and finishes on its first update after the delay.
 */
using UnityEngine;

//对准目标抬起武器炮筒
public class FocusTarget : Judgement {
    public FocusTarget() {

    }

    protected override void Dos() {
        IsDone = true;
    }
}
