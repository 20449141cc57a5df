/*
 * Keeps deputies in ascending priority order and answers as the first one that has advice.
 * Nomination re-sorts after every addition, so nomination order only matters among equal
 * priorities, which List.Sort does not keep stable.
 */
using System;
using System.Collections.Generic;

public class AIAssembly : Advisor {

    public Deputy respondDeputy;

    private List<Deputy> members;

    public AIAssembly() {
        members = new List<Deputy>();
    }

    public bool HaveAdvise() {
        foreach (Deputy deputy in members) {
            if (deputy.HaveAdvise()) {
                respondDeputy = deputy;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Scans again instead of using respondDeputy, so each deputy's HaveAdvise is called a second
    /// time, and it throws if none says yes now.
    /// </summary>
    public Judgement GiveAdvise() {
        foreach (Deputy deputy in members) {
            if (deputy.HaveAdvise()) {
                return deputy.GiveAdvise();
            }
        }

        throw new InvalidOperationException("AIAssembly doesn't HaveAdvise currently.");
    }

    public AIAssembly Nomination(Deputy newMember) {
        members.Add(newMember);

        members.Sort();

        return this;
    }

    public AIAssembly Remove(Deputy member) {
        members.Remove(member);

        return this;
    }
}
