/// <summary>
/// N2O行为
/// </summary>
public class NPC_behavior_N2o : NPC_AI_Base
{
    public override void Init()
    {
    }

    /// <summary>
    /// Starts the boost by calling N2o on the given behavior and leaves the listener state to Exit
    /// and Process.
    /// </summary>
    public override void Enter(NPC_Behavior behavior)
    {
        behavior.N2o();
    }

    public override void Exit(NPC_AIListeners Listener)
    {
        Listener.Npcstate_now = NPC_AIListeners.NPC_AIState.Idle;
    }

    /// <summary>
    /// Each call marks the listener as Enter, and Exit returns it to Idle.
    /// </summary>
    public override void Process(NPC_AIListeners Listener)
    {
        Listener.Npcstate_now = NPC_AIListeners.NPC_AIState.Enter;
    }
}
