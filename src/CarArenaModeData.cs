/*
 * Keeps a running arena score. Each award reads its amount from cPattern.modelArena and adds it to
 * the total; overtakes and kills also show a floating "+amount" text through the pattern's UI.
 * cPattern must be set before any award is made, either by a pattern constructor or through the
 * property.
 */
using UnityEngine;


public class CarArenaModeData {

    private UILogic uiLogic;

    private float score = 0f;


    public CarArenaModeData()
    {

    }
    public CarArenaModeData(GamePattern pattern)
    {
        // The cast throws InvalidCastException if pattern is not an ArenaPattern.
        cPattern = (ArenaPattern)pattern;
    }

    public CarArenaModeData(GamePattern pattern, UILogic ui)
    {
        cPattern = (ArenaPattern)pattern;
        uiLogic = ui;
    }

    public CarArenaModeData(GamePattern pattern, UILogic ui, CarControl carCtrl)
    {
        this.cPattern = (ArenaPattern)pattern;
        this.uiLogic = ui;
    }



    public ArenaPattern cPattern { get; set; }

    public void AddOvertakeScore()
    {
        float score = cPattern.modelArena.OverTakeIntegral;
        AddScore(score);
        cPattern.brain.uiLogic.infoUIManage.createAddScoreItem("惊险超车+" + score);
    }

    public void AddDestroyCarScore()
    {
        float score = cPattern.modelArena.DestroyCarIntegral;
        this.AddScore(score);
        cPattern.brain.uiLogic.infoUIManage.createAddScoreItem("击杀NPC+" + score);
    }

    public void AddDestroyAiIntegral()
    {
        float score = cPattern.modelArena.DestroyAiIntegral;
        this.AddScore(score);
        cPattern.brain.uiLogic.infoUIManage.createAddScoreItem("击杀对手+" + score);
    }

    public void AddWinIntegral()
    {
        // A win adds its integral without showing any text.
        AddScore(cPattern.modelArena.WinIntegral);
    }

    public void AddScore(float subScore)
    {
        if (uiLogic == null)
        {
            uiLogic = cPattern.brain.uiLogic;
        }
        score += subScore;
    }

    public float GetScore()
    {
        return score;
    }
}
