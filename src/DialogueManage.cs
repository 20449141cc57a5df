/*
 * Runs a scripted conversation from DialogueItem prefabs: either one box paging a single Drama, or
 * a left and a right box taking turns. Each Init loads prefabs asynchronously and does all setup
 * in the load callback, so isActive, overCallback and the HideLayer click handler exist only once
 * loading finishes. Each click advances the speaking box. When a box reports finish, OverDialogue
 * runs the callback and destroys this object.
 */
using UnityEngine;
public class DialogueManage : MonoBehaviour
{
    private DialogueItem dialogue1;
    private DialogueItem dialogue2;
    private EventDelegate.Callback overCallback;
    /// <summary>
    /// True while the left box (dialogue1) speaks, false while the right box does.
    /// </summary>
    private bool current;

    /// <summary>
    /// Static flag, set once a conversation has loaded and cleared in OverDialogue.
    /// </summary>
    public static bool isActive = false;

    // 左边对话框创建位置
    public Transform leftPoint;
    // 右边对话框创建位置
    public Transform rightPoint;

    void OneOnClick(GameObject go = null)
    {
        if (dialogue1.UpdateContent() == DialogueItemState.finish)
        {
            OverDialogue();
        }
    }

    /// <summary>
    /// Speakers swap only on suspend, after a line's last segment. Example: left ["A1"], right
    /// ["B1丨B2"]. The first call shows A1 and swaps, the next clicks show B1 then B2 and swap back,
    /// and the next call gets finish from the left box. That ends the whole conversation even if
    /// the other box still has lines.
    /// </summary>
    void TwoOnClick(GameObject go = null)
    {
        if (current)
        {
            DialogueItemState state1 = dialogue1.UpdateContent();
            if (state1 == DialogueItemState.finish)
            {
                OverDialogue();
                return;
            }
            else if (state1 == DialogueItemState.suspend)
            {
                current = !current;
            }
        }
        else
        {
            DialogueItemState state2 = dialogue2.UpdateContent();
            if (state2 == DialogueItemState.finish)
            {
                OverDialogue();
                return;
            }
            else if (state2 == DialogueItemState.suspend)
            {
                current = !current;
            }
        }
    }

    // 初始化引导对话框
    public void Init(Drama playerDrama, Drama npcDrama, int order, EventDelegate.Callback overCallback)
    {
        // 从 AB 包中取出对话框预设体
		NetWorkTool.LoadPrefab<DialogueItem>("LeftDialogue", leftPoint.gameObject, (DialogueItem leftDialogue, object[] array) =>
        {
            dialogue1 = leftDialogue;
                    
            // The right prefab is requested only after the left one has loaded, so both boxes
            // exist when the setup below runs.
            NetWorkTool.LoadPrefab<DialogueItem>("RightDialogue", rightPoint.gameObject, (DialogueItem rightDialogue, object[] array1) =>
            {
                // 分不同的引导去读层级
                if (transform.parent.name == "GuidePanel")
                {
                    NGUITools.SetLayer(gameObject, 30);

                    leftPoint.parent.GetComponent<UIAnchor>().uiCamera = GameObject.Find("PlayerGuide").gameObject.transform.FindChild("PlayerGuideCamera").GetComponent<Camera>();
                    rightPoint.parent.GetComponent<UIAnchor>().uiCamera = GameObject.Find("PlayerGuide").gameObject.transform.FindChild("PlayerGuideCamera").GetComponent<Camera>();
                    leftPoint.parent.GetComponent<UIAnchor>().enabled = true;
                    rightPoint.parent.GetComponent<UIAnchor>().enabled = true;

                    // 设置对话框的显示位置
                    leftPoint.parent.transform.localPosition = new Vector3(leftPoint.parent.transform.localPosition.x, 
                                                            leftPoint.parent.transform.localPosition.y, 0f);
                    rightPoint.parent.transform.localPosition = new Vector3(rightPoint.parent.transform.localPosition.x,
                                                            rightPoint.parent.transform.localPosition.y, 0f);
                }

                
                dialogue2 = rightDialogue;

                // 右边的对话框默认隐藏
                dialogue2.gameObject.SetActive(false);
                isActive = true;
                
                // 读取剧本，加到左边和右边
                if (order == 0)
                {
                    // order 0 puts the player's drama on the left and any other value puts the
                    // NPC's there; the left box always speaks first.
                    dialogue1.Init(playerDrama, false);
                    dialogue2.Init(npcDrama, false);
                }
                else
                {
                    dialogue1.Init(npcDrama, false);
                    dialogue2.Init(playerDrama, false);
                }
                current = true;
                // Both boxes were initialised without showing anything, so this call shows the
                // left box's first segment.
                TwoOnClick();
                
                // 遮罩层，防止剧情过程中点击
                NewbieTool.OpenMask(gameObject, false, 14);
                
                // 剧情结束回调
                this.overCallback = null;
                // The field was cleared just before, so only this call's callback stays attached.
                this.overCallback += overCallback;
                UIEventListener.Get(transform.Find("HideLayer").gameObject).onClick = TwoOnClick;
            });

        });
    }

    // 玩家关卡剧情
    // playerDrama 存剧情内容；overCallback 在剧情说话结束时调用
    public void Init(Drama playerDrama, EventDelegate.Callback overCallback)
    {
        // 从预设体中，读取组件。
        NetWorkTool.LoadPrefab<DialogueItem>("LeftDialogue", gameObject,
             (DialogueItem dialogueitem, object[] array) => 
                {
                    dialogue1 = dialogueitem;

                    isActive = true;
                    // With active true the first segment appears at once; later HideLayer clicks
                    // page through the rest via OneOnClick.
                    dialogue1.Init(playerDrama, true);

                    // 遮罩层，防止剧情过程中点击
                    NewbieTool.OpenMask(gameObject, false, 14);

                    // 剧情结束回调
                    this.overCallback = null;
                    this.overCallback += overCallback;
                    UIEventListener.Get(transform.Find("HideLayer").gameObject).onClick = OneOnClick;
                });
        
    }

    public void OverDialogue()
    {
        // Called with true, the counterpart of the OpenMask(..., false, 14) made during setup.
        NewbieTool.OpenMask(gameObject, true);
        if (overCallback != null)
        {
            overCallback();
        }
        isActive = false;
        Destroy(gameObject);
    }

}
