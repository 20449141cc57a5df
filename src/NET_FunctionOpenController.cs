/*
 * Activity-center settings: one general activity window, arrays of level-pass windows and material
 * gifts, and a fee window, whose DateTime fields a JSON mapper must parse from the incoming data.
 */
using System;


public class ActiveityCenterConfig
{
    public ActivityConfig activityConfig;
    public PassLevelActivity[] passLevelActivity;
    public GiveMaterial[] giveMaterial;
    public FeeSnatch feeSnatch;
}
public class ActivityConfig
{
    public string index;
    
    public DateTime startDate;

    public DateTime endDate;
    public string bagid;
}
public class PassLevelActivity
{
    public string index;
    public DateTime startDate;
    public DateTime endDate;
    public string bagid;
    public string levelId;
    
}

public class GiveMaterial
{
    public DateTime date;
    public string[] award;
    public string exp;
}

public class FeeSnatch
{
    public DateTime startDate;
    public DateTime endDate;
    public int feeCount;

}
