/*
 * Base for every timed AI action. CarryOut arms it with a delay, and each Update after the delay
 * runs FirstDo once and then Dos, until a subclass sets IsDone. The default Dos finishes on its
 * first call.
 */
using UnityEngine;

public class Judgement {
    protected bool done;
    public bool IsDone { get { return done; } protected set { done = value; } }

    private float delayTimer;
    private bool first;

    public Judgement() {

    }

    public void CarryOut(float delayTime = 0) {
        done = false;
        first = true;

        delayTimer = delayTime;
    }

    public void Update() {
        // For example, CarryOut(0.2) with 0.03-second frames drops below zero on the seventh
        // Update, which runs FirstDo and Dos together.
        delayTimer -= Time.deltaTime;

        if (delayTimer < 0) {
            //延时结束后先执行一次FirstDo，之后每帧执行Dos
            if (first) {
                first = false;
                FirstDo();
            }

            Dos();
        }
    }

    protected virtual void Dos() {
        IsDone = true;
    }

    protected virtual void FirstDo() {

    }
}
