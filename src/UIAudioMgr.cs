/*
 * UI sound player built on AudioBase. Slot 0 carries music at musicVolume, slot 1 carries button
 * effects and slot 2 carries guide voice lines. PlayEffect turns a numeric effect id into a clip
 * name, taken from the StaticInfo.modelSound table when it is loaded or from GetName otherwise. It
 * then plays that clip from effectDic on slot 1.
 */
using UnityEngine;

public class UIAudioMgr : AudioBase
{
    public override void Start()
    {
        base.Start();
        audioSource[0].volume = musicVolume;
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
	}
    /// <summary>
    /// Checks only that the slot reference exists, not whether anything is playing.
    /// </summary>
    public bool IsHasSound()
    {
        return audioSource[1] != null;
    }

    public bool IsHasMusic()
    {
        return audioSource[0] != null;
    }

    //引导对话
    public void PlayCopilot(string name)
    {
        if (dictionary.ContainsKey(name))
        {
            // Stopping first means a new guide line cuts off the one still playing.
            audioSource[2].Stop();
            audioSource[2].PlayOneShot(dictionary[name]);
        }
    }
    /// <summary>
    /// 停止引导语音
    /// </summary>
    public void StopVoice()
    {
        audioSource[2].Stop();
    }
    public void PlayEffect(int id)
    {   
        string name = string.Empty;

        if (StaticInfo.modelSound != null)
        {
            // The table lookup is 1-based: id 49 reads modelSound[48] and uses its first name.
            ModelSound modelSound = StaticInfo.modelSound[id - 1];
            name = modelSound.name[0];
        }
        else
        {
           name = GetName(id);        
        }
            // effectDic is indexed by name directly, and a null clip for that name only logs the
            // name.
            if (effectDic[name] != null)
            {
                // Stop followed by Play on the clip field means each new effect replaces the
                // previous one on slot 1.
                audioSource[1].Stop();
                audioSource[1].clip = effectDic[name];
                audioSource[1].Play();
                audioSource[1].loop = false;
            }
            else
            {
                Debug.Log("没有这个音乐： " + name);
            }
    }
    private string GetName(int id)
    {
        string name = string.Empty;
        // Ids 51 to 53 share one clip, and ids outside 49 to 58 fall through to the default.
        switch (id)
        {
            case 49:
                name = "Button_UI";
                break;
            case 50:
                name = "CloseButton_UI";
                break;
            case 51:
                name = "GoldButton_UI";
                break;
            case 52:
                name = "GoldButton_UI";
                break;
            case 53:
                name = "GoldButton_UI";
                break;
            case 54:
                name = "Open_UI";
                break;
            case 55:
                name = "RewardButton_UI";
                break;
            case 56:
                name = "Show_Goods";
                break;
            case 57:
                name = "Warning_UI";
                break;
            case 58:
                name = "Match";
                break;
            default:
                name = string.Empty;
                break;
        }
        return name;
    }
}
