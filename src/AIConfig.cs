/*
 * Holds one AI personality: response delay, a priority for each kind of deputy, percent chances
 * for dodge, take-over and block, and up to five item rules and five trap rules. The JSON
 * constructor reads fixed keys and keeps only the slots whose Valid check passes, so a slot of
 * zeros is left out. A missing key makes the constructor throw.
 */
using System.Collections.Generic;
using LitJson;

public class AIConfig {
    public struct ItemSlot {
        public int condition;
        public int conditionParam;
        public int target;

        /// <summary>
        /// A rule is kept only when all three numbers are non-zero; for example, [1, 0, 2] is
        /// dropped because its conditionParam is 0.
        /// </summary>
        public bool Valid { get { return condition != 0 && conditionParam != 0 && target != 0; } }
    }

    public struct TrapSlot {
        public int direction;
        public int target;
        public int behaviour;
        public int probability;

        /// <summary>
        /// Direction 0 means front, so Valid accepts direction 0 and a slot that is kept may have
        /// front true.
        /// </summary>
        public bool front { get { return direction == 0; } }
        /// <summary>
        /// Target, behaviour and probability must all be non-zero; for example, [1, 2, 3, 0] is
        /// dropped for its zero probability.
        /// </summary>
        public bool Valid { get { return target != 0 && behaviour != 0 && probability != 0; } }
    }

    public string name;
    /// <summary>
    /// Seconds each new order waits before acting; AI passes it to Judgement.CarryOut.
    /// </summary>
    public float respondTime;

    public int attackPriority;
    public int trapPriority;
    public int itemPriority;

    public int dodgePriority;
    public int takeOverPriority;
    public int blockPriority;

    public float attackDelayTime;

    /// <summary>
    /// Percent chances passed to the dodge, take-over and block deputies when AI builds them.
    /// </summary>
    public int dodgeProbability;
    public int takeOverProbability;
    public int blockProbability;

    public List<ItemSlot> itemRules;
    public List<TrapSlot> trapRules;

    /// <summary>
    /// Leaves every number at zero and both rule lists empty.
    /// </summary>
    public AIConfig() {
        itemRules = new List<ItemSlot>();
        trapRules = new List<TrapSlot>();
    }

    public AIConfig(JsonData json) {
        itemRules = new List<ItemSlot>();
        trapRules = new List<TrapSlot>();

        name = (string)json["Name"];
        // Read as a LitJson double and narrowed to float, so the JSON must hold it in decimal form
        // such as 0.5; a bare integer like 1 is parsed as an int and the double cast throws.
        respondTime = (float)(double)json["RespondTime"];

        attackPriority = (int)json["AttackPriority"];
        trapPriority = (int)json["TrapPriority"];
        itemPriority = (int)json["ItemPriority"];

        dodgePriority = (int)json["DodgePriority"];
        takeOverPriority = (int)json["TakeOverPriority"];
        blockPriority = (int)json["BlockPriority"];

        attackDelayTime = (float)(double)json["AttackDelayTime"];

        dodgeProbability = (int)json["DodgeProbability"];
        takeOverProbability = (int)json["TakeOverProbability"];
        blockProbability = (int)json["BlockProbability"];

        ItemSlot slot;

        // Each ItemSlotN array is read as [condition, conditionParam, target]. The one struct is
        // reused, and Add stores a copy, so later writes leave rules already added unchanged.
        slot.condition = (int)json["ItemSlot1"][0];
        slot.conditionParam = (int)json["ItemSlot1"][1];
        slot.target = (int)json["ItemSlot1"][2];
        if (slot.Valid) { itemRules.Add(slot); }
        slot.condition = (int)json["ItemSlot2"][0];
        slot.conditionParam = (int)json["ItemSlot2"][1];
        slot.target = (int)json["ItemSlot2"][2];
        if (slot.Valid) { itemRules.Add(slot); }
        slot.condition = (int)json["ItemSlot3"][0];
        slot.conditionParam = (int)json["ItemSlot3"][1];
        slot.target = (int)json["ItemSlot3"][2];
        if (slot.Valid) { itemRules.Add(slot); }
        slot.condition = (int)json["ItemSlot4"][0];
        slot.conditionParam = (int)json["ItemSlot4"][1];
        slot.target = (int)json["ItemSlot4"][2];
        if (slot.Valid) { itemRules.Add(slot); }
        slot.condition = (int)json["ItemSlot5"][0];
        slot.conditionParam = (int)json["ItemSlot5"][1];
        slot.target = (int)json["ItemSlot5"][2];
        if (slot.Valid) { itemRules.Add(slot); }

        TrapSlot trapSlot;

        // Each TrapSlotN array is read as [direction, target, behaviour, probability], and as with
        // items, the reused struct is copied on Add.
        trapSlot.direction = (int)json["TrapSlot1"][0];
        trapSlot.target = (int)json["TrapSlot1"][1];
        trapSlot.behaviour = (int)json["TrapSlot1"][2];
        trapSlot.probability = (int)json["TrapSlot1"][3];
        if (trapSlot.Valid) { trapRules.Add(trapSlot); }
        trapSlot.direction = (int)json["TrapSlot2"][0];
        trapSlot.target = (int)json["TrapSlot2"][1];
        trapSlot.behaviour = (int)json["TrapSlot2"][2];
        trapSlot.probability = (int)json["TrapSlot2"][3];
        if (trapSlot.Valid) { trapRules.Add(trapSlot); }
        trapSlot.direction = (int)json["TrapSlot3"][0];
        trapSlot.target = (int)json["TrapSlot3"][1];
        trapSlot.behaviour = (int)json["TrapSlot3"][2];
        trapSlot.probability = (int)json["TrapSlot3"][3];
        if (trapSlot.Valid) { trapRules.Add(trapSlot); }
        trapSlot.direction = (int)json["TrapSlot4"][0];
        trapSlot.target = (int)json["TrapSlot4"][1];
        trapSlot.behaviour = (int)json["TrapSlot4"][2];
        trapSlot.probability = (int)json["TrapSlot4"][3];
        if (trapSlot.Valid) { trapRules.Add(trapSlot); }
        trapSlot.direction = (int)json["TrapSlot5"][0];
        trapSlot.target = (int)json["TrapSlot5"][1];
        trapSlot.behaviour = (int)json["TrapSlot5"][2];
        trapSlot.probability = (int)json["TrapSlot5"][3];
        if (trapSlot.Valid) { trapRules.Add(trapSlot); }
    }
}
