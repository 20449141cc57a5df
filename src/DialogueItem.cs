/*
 * Shows one speaker's dialogue box: a name, a portrait and a text label that steps through an
 * array of lines. Init fills the box from a Drama, or from copywriting and NPC configs looked up
 * by id; the config form also anchors and places the box and wires its own click handler. Two
 * paging schemes share the index counter. UpdateContent(GameObject) shows whole lines and fires a
 * callback at the end. UpdateContent() splits each line into segments and reports a
 * DialogueItemState, so a caller can alternate speakers.
 */
using UnityEngine;

/// <summary>
/// Result of UpdateContent(): surplus means segments of the current line remain, suspend means its
/// last segment was just shown, and finish means nothing was left to show.
/// </summary>
public enum DialogueItemState
{
    finish,
    surplus,
    suspend
}

public class DialogueItem : MonoBehaviour
{

    public UILabel lblName;
    public UILabel lblContent;   // 对话框的 label
    public UISprite sprPhoto;

    private string[] strArray;
    private string[] littleArray;
    private int index;               // 对话框绝对计数，计数多个对话
    private int little;            // 对话框相对计数，计数文本分割出来的几个 一个对话

    private UIAnchor anchor;
    private bool isDestroy;
    private EventDelegate.Callback callback;
    private UIAnchor Anchor
    {
        get
        {
            if (anchor == null)
            {
                anchor = GetComponent<UIAnchor>();
            }
            return anchor;
        }
    }

    /// <summary>
    /// Sets speaker and lines but leaves index, little and littleArray untouched; with active true
    /// the first segment is shown at once.
    /// </summary>
    public void Init(Drama drams, bool active)
    {
        lblName.text = drams.name;
        sprPhoto.spriteName = drams.sprintName;
        strArray = drams.content.ToArray();
        sprPhoto.MakePixelPerfect();
        if (active) UpdateContent();
    }

    public void Init(int copyWritingId, System.Action<GameObject> createaCallback, EventDelegate.Callback callback, bool isDestroy = false, Camera uiCamera = null)
    {
        COPYWRITINGCONFIG item = DialogueStatic.FindCopyWriting(copyWritingId);
        index = 0;
        DIALOGUENPCCONFIG tempNpc = DialogueStatic.FindDialogueNpc(item.NPCID);
        lblName.text = tempNpc.name;
        strArray = item.Content.ToArray();
        sprPhoto.spriteName = tempNpc.spriteName;
        sprPhoto.MakePixelPerfect();
        if (uiCamera != null)
        {
            Anchor.uiCamera = uiCamera;
        }
        Anchor.side = (UIAnchor.Side)item.Side;
        Anchor.enabled = true;
        transform.GetChild(0).transform.localPosition = new Vector2(item.Position[0], item.Position[1]);
        collider.enabled = true;
        this.callback = callback;
        UIEventListener.Get(gameObject).onClick = UpdateContent;
        transform.GetChild(0).FindChild("Tip").gameObject.SetActive(true);
        createaCallback.Invoke(gameObject);
        this.isDestroy = isDestroy;
        UpdateContent(null);
    }

    public void UpdateContent(GameObject go)
    {
        if (index < strArray.Length)
        {
            strArray[index] =  strArray[index].Replace("PlayerName", StaticInfo.Setting.pn.nickName);
            lblContent.text = strArray[index];
            gameObject.SetActive (true);
        }
        index++;
        if (index > strArray.Length && isDestroy)
        {
            if (callback != null)
            {
                callback();
            }
            Destroy(gameObject);
            return;
        }

        if (callback != null && index == strArray.Length && !isDestroy)
        {
            callback();
        }
    }

    /// <summary>
    /// Example with lines "a丨b" and "c": the calls show a (surplus), b (suspend), c (suspend), then
    /// return finish. A line is split on '丨' only when it is reached.
    /// </summary>
    public DialogueItemState UpdateContent()
    {
        if (littleArray != null && little < littleArray.Length)
        {
            SetTest(littleArray[little]);
            little++;
            if (little == littleArray.Length)
            {
                return DialogueItemState.suspend;
            }
            return DialogueItemState.surplus;
        }

        if (index < strArray.Length)
        {
            littleArray = strArray[index].Split('丨');
            SetTest(littleArray[0]);
            little = 1;
            index++;
            if (little == littleArray.Length)
            {
                return DialogueItemState.suspend;
            }
            return DialogueItemState.surplus;
        }
        return DialogueItemState.finish;
    }

    /// <summary>
    /// A segment with exactly one '&amp;' switches speaker first, e.g. "Hi&amp;3" shows "Hi" under
    /// NPC 3's name and portrait; int.Parse throws if the id part is not a number.
    /// </summary>
    public void SetTest(string text)
    {
        text = text.Replace("PlayerName", StaticInfo.Setting.pn.nickName);
        if (text.Split('&').Length == 2)
        {
            SetMessage(int.Parse(text.Split('&')[1]));
            text = text.Split('&')[0];
        }
        lblContent.text = text;
        gameObject.SetActive(true);
    }
    public void SetMessage(int npcId)
    {
        if (npcId == -1)
        {
            lblName.text = StaticInfo.Setting.pn.nickName;
            sprPhoto.spriteName = UITool.GetAvatarString(StaticInfo.Setting.pn.avatar);
            return;
        }
        DIALOGUENPCCONFIG temNpc = DialogueStatic.FindDialogueNpc(npcId);
        lblName.text = temNpc.name;
        sprPhoto.spriteName = temNpc.spriteName;
    }
}
