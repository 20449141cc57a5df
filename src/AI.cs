/*
 * Drives one AI car. Initialize builds a nitrogen advisor and a priority-sorted assembly of
 * deputies from an AIConfig. After that, each frame first advances the two running orders and then
 * asks for new ones. The nitrogen order and the assembly order run side by side, and each slot
 * holds one Judgement until it reports IsDone. Nothing runs until Initialize has been called and
 * both the shared race start and this car's own delay have passed.
 */
using UnityEngine;
using System;

public class AI : MonoBehaviour {

    private AIAssembly assembly;
    private Judgement assemblyOrder;

    private Advisor king;
    private Judgement kingOrder;

    private bool initialized = false;

    private float respondTime = 0.2f;
    /// <summary>
    /// Set in Initialize to a random value from 2 to 5 seconds, so each car begins acting at its
    /// own moment; for example, Random.value 0.5 gives 3.5.
    /// </summary>
    private float startDelayTime;

    /// <summary>
    /// Counts down every frame and is reset to 0.3 when an assembly order is issued, so the next
    /// one can start no sooner than 0.3 seconds later.
    /// </summary>
    private float assemblyRespondTimer = 0;

    private bool raceStarted {
        get {
            return AIEnviroment.raceStarted && (DateTime.Now - AIEnviroment.raceStartTime).TotalSeconds > startDelayTime;
        }
    }

    public void Initialize(CarControl own, AIConfig config) {
        //初始化AI内容
        king = new DeputyNitrogen(own);

        assembly = new AIAssembly();

        DeputyItem item = new DeputyItem(own);
        foreach (AIConfig.ItemSlot slot in config.itemRules) {
            item.AddCondition(slot.condition, slot.target, slot.conditionParam);
        }

        DeputyTrap trap = new DeputyTrap(own);
        foreach (AIConfig.TrapSlot slot in config.trapRules) {
            trap.AddCondition(slot.front, slot.target, slot.behaviour, slot.probability);
        }

        // Deputies sort by ascending priority, so the fixed 1000 puts the unlimited-speed deputy
        // after any deputy configured below 1000.
        assembly.Nomination(new DeputyWeapon(own).SetPriority(config.attackPriority))
                .Nomination(item.SetPriority(config.itemPriority))
                .Nomination(trap.SetPriority(config.trapPriority))
                .Nomination(new DeputyDodgeAttack(own, config.dodgeProbability).SetPriority(config.dodgePriority))
                .Nomination(new DeputyTakeOver(own, config.takeOverProbability).SetPriority(config.takeOverPriority))
                .Nomination(new DeputyBlock(own, config.blockProbability).SetPriority(config.blockPriority))
                .Nomination(new DeputyUnlimitSpeed(own).SetPriority(1000));

        respondTime = config.respondTime;
        initialized = true;

        startDelayTime = 2 + UnityEngine.Random.value * 3;
    }

    // Use this for initialization
    void Start () {
    
    }
	
	// Update is called once per frame
	void Update () {
        if (initialized && raceStarted) {
            // Updating before listening lets an order that finished this frame free its slot, so a
            // replacement can be chosen in the same frame.
            updateOrder();

            listenOrder();
        }
    }

    /// <summary>
    /// 更新上级命令和下级命令，执行结束后清除
    /// </summary>
    private void updateOrder() {
        if (kingOrder != null) {
            kingOrder.Update();
            if (kingOrder.IsDone) {
                kingOrder = null;
            }
        }

        if (assemblyOrder != null) {
            assemblyOrder.Update();
            if (assemblyOrder.IsDone) {
                assemblyOrder = null;
            }
        }
    }

    /// <summary>
    /// 监听命令区，分别接收上级命令和下级命令
    /// </summary>
    private void listenOrder() {
        if (kingOrder == null) {
            if (king.HaveAdvise()) {
                kingOrder = king.GiveAdvise();
                // The new order waits respondTime seconds before acting, and its first Update
                // comes in the next frame's updateOrder.
                kingOrder.CarryOut(respondTime);
            }
        }

        assemblyRespondTimer -= Time.deltaTime;

        if (assemblyOrder == null && assemblyRespondTimer < 0) {
            if (assembly.HaveAdvise()) {
                try {
                    // If GiveAdvise throws, the type of the deputy that HaveAdvise picked is
                    // logged before the exception is rethrown.
                    assemblyOrder = assembly.GiveAdvise();
                }
                catch (Exception e) {
                    Debug.Log(assembly.respondDeputy.GetType());
                    throw e;
                }
                assemblyOrder.CarryOut(respondTime);

                assemblyRespondTimer = 0.3f;
            }
        }
    }
}
