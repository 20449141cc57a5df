using UnityEngine;

/// <summary>
/// Runs the resource update after the logos (LogoControl calls StartUpdate once): when an update
/// is needed the UpdateFlowCtrl flows run with their progress on updateGUI, and the next level is
/// loaded once they are all done; otherwise the next level is loaded at once.
/// </summary>
public class StartupDemoUpdate : MonoBehaviour
{
    public UpdateGUI updateGUI;
    public string nextLevel = "Depot";

    UpdateFlowCtrl m_UpdateFlow;

    public void StartUpdate(bool needToBeUpdated)
    {
        if (needToBeUpdated)
        {
            m_UpdateFlow = new UpdateFlowCtrl();
            if (updateGUI != null)
            {
                updateGUI.updateProgress = m_UpdateFlow;
            }
            m_UpdateFlow.StartFlow();
        }
        else
        {
            Application.LoadLevel(nextLevel);
        }
    }

    void Update()
    {
        if (m_UpdateFlow != null && m_UpdateFlow.percentage() >= 1f)
        {
            m_UpdateFlow = null;
            Application.LoadLevel(nextLevel);
        }
    }
}
