/*
 * Drives a two-step diamond gift: step 1 picks a friend, step 2 picks an amount. FriendClick,
 * called from a friend row, swaps the friend panel for the diamond panel and names the friend in
 * the prompt. ReturnClick steps back, from step 2 to the friend panel or from step 1 out to the
 * store panel. SetStepCount runs after every change of step, so stepLabel shows step/count.
 */
using UnityEngine;

public class GiveFriends : MonoBehaviour
{

    public GameObject GivePanel;
    public GameObject StorePanel;
    public GameObject FriendPanel;
    public GameObject DiamondPanel;

    public UILabel stepLabel;

    public static string FriendsName;
    public static string ID = null;
    public UILabel StepContent1;
    public UILabel StepContent2;
    public UILabel TipContent;
    /// <summary>
    /// Total steps shown in the label; step counts from 1.
    /// </summary>
    private int count = 2;
    private int step = 1;

    private static GiveFriends mInstance;
    public static GiveFriends Instance
    {
        get
        {
            if (mInstance == null)
            {
                // Found in the scene on first use and cached; null if none exists.
                mInstance = FindObjectOfType(typeof(GiveFriends)) as GiveFriends;
            }
            return mInstance;
        }
    }

    void Start()
    {
        SetStepCount();
    }

    public void SetStepCount()
    {
        stepLabel.text = "步骤" + step + "/" + count;
    }

    public void FriendClick(string Uid , string UName)
    {
        step++;
        FriendPanel.SetActive(false);
        DiamondPanel.SetActive(true);
        StepContent1.enabled = false;
        StepContent2.enabled = true;
        TipContent.enabled = false;
        // NGUI color tags highlight the friend's name, then switch back to white.
        StepContent2.text = "要赠送[fee848]" + UName + "[ffffff]多少钻石？";
        SetStepCount();
    }

    /// <summary>
    /// 赠送界面返回按钮处理
    /// </summary>
    public void ReturnClick()
    {
        // Step 2 or more goes back one step; step 1 or less leaves the gift screen.
        if (step <= 1)
        {
            StepOneReturn();
        }
        else if (step > 1)
        {
            StepTwoReturn();
        }
    }

    /// <summary>
    /// 进行第一步赠送操作时的返回 确定选择哪位好友
    /// </summary>
    private void StepOneReturn()
    {
        StorePanel.SetActive(true);
        GivePanel.SetActive(false);
        // Reset so the next visit starts at step 1 of 2.
        step = 1;
        SetStepCount();
    }

    /// <summary>
    /// 进行第二步赠送操作时的返回 确定选择的赠送多少钻石
    /// </summary>
    private void StepTwoReturn()
    {
        FriendPanel.SetActive(true);
        DiamondPanel.SetActive(false);
        StepContent1.enabled = true;
        StepContent2.enabled = false;
        TipContent.enabled = true;
        step--;
        SetStepCount();
    }



    // Update is called once per frame
    void Update()
    {

    }


}
