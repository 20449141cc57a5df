using System.Collections;

/// <summary>
/// One step of the update flow; the update controllers queue OnFlow of each step one after another.
/// </summary>
public interface IFlow
{
    IEnumerator OnFlow();

    void SetFlowState(FlowLogBean flowLog);
}
