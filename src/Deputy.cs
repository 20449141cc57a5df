using System;

/// <summary>
/// One advisor: HaveAdvise checks the situation and may store a target, which GiveAdvise then uses.
/// Sorted by ascending priority, so a smaller number is asked first; the default is 999.
/// </summary>
public abstract class Deputy : IComparable, Advisor {
    private int priority;

    public abstract bool HaveAdvise();
    public abstract Judgement GiveAdvise();

    public Deputy() {
        priority = 999;
    }

    public Deputy(int priority) {
        this.priority = priority;
    }

    public Deputy SetPriority(int priority) {
        this.priority = priority;

        return this;
    }

    public int CompareTo(object obj) {
        // Comparing with anything other than a Deputy throws an invalid cast.
        Deputy other = (Deputy)obj;
        return priority.CompareTo(other.priority);
    }
}
