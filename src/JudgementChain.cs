/*
 * Runs a list of Judgements one after another as a single order. Each one is started with CarryOut
 * and no delay once the previous one reports IsDone, and an empty chain finishes on its first
 * step.
 */
using System.Collections.Generic;

public class JudgementChain : Judgement {
    List<Judgement> orders;
    bool started = false;

    List<Judgement>.Enumerator currentOrder;

    public JudgementChain() {
        orders = new List<Judgement>();
        started = false;
    }

    public JudgementChain Chain(Judgement order) {
        orders.Add(order);

        return this;
    }

    protected override void Dos() {
        if (!started) {
            currentOrder = orders.GetEnumerator();
            if (!currentOrder.MoveNext()) {
                IsDone = true;
                return;
            }

            currentOrder.Current.CarryOut();
            started = true;
        }

        currentOrder.Current.Update();
        if (currentOrder.Current.IsDone) {
            // The next order is only armed here, and its first Update comes on the following
            // frame. Chain must not be called once the chain has started, because changing the
            // list makes the stored enumerator throw.
            if (currentOrder.MoveNext()) { currentOrder.Current.CarryOut(); }
            else { IsDone = true; }
        }
    }
}
