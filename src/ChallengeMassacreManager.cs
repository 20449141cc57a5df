/*
 * Tracks a challenge energy meter that kills of NPCs and organs fill. Once the meter is full, it
 * starts a Hurricane random event that drains the meter over time. Update advances a small state
 * machine. Wait checks for a full meter, and WaiteToEndOtherActon waits for any running random
 * event to end. StartAction retries every frame until the car is in a plain state and then starts
 * the Hurricane, and Action drains energy until the meter is empty. The constructor creates the UI
 * progress bar that mirrors the meter.
 */
using UnityEngine;

public class ChallengeMassacreManager
{
    public enum MassacreActionState
    {
        Wait,
        WaiteToEndOtherActon,
        FullEnergy,
        StartAction,
        Action
    }

    private UIGamingPowerProgress energyScripe;
    private ModelChallenge mChallenge;
    private ChallengePattern cPattern;
    private MassacreActionState curMassacreActionState;

    public enum KillType
    {
        Organ,
        NPC
    }

    /// <summary>
    /// maxEnergy is read from mChallenge.MaxEnergy at index useEnergyID; AddOrDecreaseEnergy keeps
    /// allEnergy within 0 to maxEnergy.
    /// </summary>
    private float maxEnergy = 0;
    private float allEnergy = 0;

    private float killNpcAddEnergy = 2;
    public float killOrganAddEnergy = 1;
    private float preSecondDecreaseEnergy = 5;
    private float curDecreaseTime = 0;
    private int useEnergyID = 0;

    public ChallengeMassacreManager(ModelChallenge mChallenge, ChallengePattern cPattern)
    {
        this.mChallenge = mChallenge;
        this.cPattern = cPattern;
        useEnergyID = 0;
        // Starts at the first MaxEnergy tier, and the UI is given the same tier index and maximum.
        maxEnergy = mChallenge.MaxEnergy[useEnergyID];
        allEnergy = 0;
        curMassacreActionState = MassacreActionState.Wait;
        InitData();

        energyScripe = cPattern.brain.uiLogic.CreateChallengeEnergy();
        energyScripe.Init(0, 1, maxEnergy);
    }

    /// <summary>
    /// Sets the per-kill gains and the drain rate to the same values as the field initializers. It
    /// only runs from the constructor, so the public killOrganAddEnergy can still be changed
    /// afterwards.
    /// </summary>
    private void InitData()
    {
        killNpcAddEnergy = 2;
        killOrganAddEnergy = 1;
        preSecondDecreaseEnergy = 5;
    }

    public void Update()
    {
        // Nothing advances while paused or after the game ends, not even the drain timer or the
        // key check.
        if (StaticInfo.IsPauseGame)
        {
            return;
        }
        if (StaticInfo.brain.isGameEnd)
        {
            return;
        }
        // Pressing U fills the meter at once.
        if (Input.GetKeyDown(KeyCode.U))
        {
            AddOrDecreaseEnergy(maxEnergy);
        }
        CheckCurrentStateLogic();
    }

    private void CheckCurrentStateLogic()
    {
        // FullEnergy has no case and falls to default, which does nothing.
        switch (curMassacreActionState)
        {
            case MassacreActionState.Wait:
                CheckEnergy();
                break;
            case MassacreActionState.WaiteToEndOtherActon:
                CheckIsEndOtherAction();
                break;
            case MassacreActionState.StartAction:
                RandomAttackModel();
                break;
            case MassacreActionState.Action:
                DecreaseEnergyLogic();
                break;
            default:
                break;
        }
    }

    private void CheckEnergy()
    {
        if (allEnergy >= maxEnergy)
        {
            // If a random event is already running, the full meter waits in WaiteToEndOtherActon
            // instead of interrupting it.
            if (IsEndOtherActon())
            {
                ChangeMassacreActionState(MassacreActionState.StartAction);
            }
            else
            {
                ChangeMassacreActionState(MassacreActionState.WaiteToEndOtherActon);
            }
        }
    }

    private void CheckIsEndOtherAction()
    {
        if (IsEndOtherActon())
        {
            ChangeMassacreActionState(MassacreActionState.StartAction);
        }
    }

    private bool IsEndOtherActon()
    {
        bool isEndOtherAction = !cPattern.IsAtRandEvent();
        return isEndOtherAction;
    }

    private void AtFullEnergyAction()
    {
    }

    private void RandomAttackModel()
    {
        // Each guard leaves the state at StartAction, so the check repeats on the next frame until
        // the car is unarmed, no random event is running and all three jump states are idle.
        if (cPattern.brain.carContorl.IsCarArms)
        {
            return;
        }
        if (cPattern.curRandomEvent != ChallengePattern.RandomEventType.Common)
        {
            return;
        }
        if (cPattern.brain.carContorl.curJumpAirplaneType != CarControl.JumpAirplaneType.Wait)
        {
            return;
        }
        if (cPattern.brain.carContorl.curJumpStatus != CarControl.JumpStatus.Common)
        {
            return;
        }
        if (cPattern.brain.carContorl.curJumpDynamiteType != CarControl.JumpDynamiteType.Wait)
        {
            return;
        }
        float ran = Random.Range(0f, 100f);
        cPattern.ChangeRandomEventType(ChallengePattern.RandomEventType.Hurricane);
        ChangeMassacreActionState(MassacreActionState.Action);
    }

    private void ChangeEnergyMax()
    {
        useEnergyID++;
        maxEnergy = mChallenge.MaxEnergy[useEnergyID];
        energyScripe.Init(useEnergyID, 1, maxEnergy);
    }

    private void DecreaseEnergyLogic()
    {
        curDecreaseTime += Time.deltaTime;
        // Drains preSecondDecreaseEnergy once per full second, and the timer resets to 0, dropping
        // any overshoot. With a max of 20 and a drain of 5, a full meter empties on the fourth
        // tick, about 4 s, unless kills add energy in between.
        if (curDecreaseTime >= 1)
        {
            curDecreaseTime = 0;
            AddOrDecreaseEnergy(preSecondDecreaseEnergy, false);
        }
        // When the meter is empty, the death racing map, if there is one, is told to end before
        // the state returns to Wait.
        if (allEnergy <= 0)
        {
            if (cPattern.deathRacingAction != null)
            {
                cPattern.deathRacingAction.InitEndChangeMap();
            }
            allEnergy = 0;
            ChangeMassacreActionState(MassacreActionState.Wait);
        }
    }

    public void ChangeMassacreActionState(MassacreActionState state)
    {
        curMassacreActionState = state;
    }

    public MassacreActionState GetCurrentMassacreActionState()
    {
        return curMassacreActionState;
    }

    public void AddEnergyAccordingKillType(KillType type)
    {
        float addValue = 0;
        switch (type)
        {
            case KillType.NPC:
                addValue = killNpcAddEnergy;
                break;
            case KillType.Organ:
                addValue = killOrganAddEnergy;
                break;
        }
        AddOrDecreaseEnergy(addValue);
    }

    private void AddOrDecreaseEnergy(float someEnergy, bool isAdd = true)
    {
        // Every change, gain or drain, is dropped while CheckChallengeDieSprint is true.
        if (cPattern.brain.carContorl.CheckChallengeDieSprint())
        {
            return;
        }
        if (isAdd)
        {
            allEnergy += someEnergy;
        }
        else
        {
            allEnergy -= someEnergy;
        }
        energyScripe.SetProgress(allEnergy);
        if (allEnergy < 0)
        {
            allEnergy = 0;
        }
        // Example: with a max of 10 and a total of 9, an NPC kill adds 2 for 11, which is stored
        // as 10.
        if (allEnergy >= maxEnergy)
        {
            allEnergy = maxEnergy;
        }
    }

    /// <summary>
    /// Clears the meter without changing state; during Action, the next drain check sees 0 and ends
    /// the event.
    /// </summary>
    public void EnergyZero()
    {
        allEnergy = 0;
        energyScripe.SetProgress(allEnergy);
    }
}
