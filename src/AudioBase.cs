/*
 * Base audio component for a scene. Init builds clip lookups keyed by clip name from inspector
 * arrays. Start applies the saved music setting and sets every source to full volume. Each
 * FixedUpdate reapplies mute from StaticInfo.Setting and lets the F and G keys switch music off or
 * on and save the profile. When random play is enabled, it waits after the current track on source
 * 0 ends and then advances to the next background track. Source 0 carries music and source 1
 * carries voice and one-shots, so the audioSource array needs at least two entries for those
 * methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioBase : MonoBehaviour
{  
    /// <summary>
    /// Holds both background and voice clips. Two clips with the same name make Dictionary.Add
    /// throw during Init.
    /// </summary>
    public Dictionary<string, AudioClip> dictionary;
    public Dictionary<string, AudioClip> effectDic;
    public AudioClip[] backgroundAudio;   
    public AudioClip[] soundEffect;
    public AudioClip[] audioClipSource;//人声组

    public AudioSource[] audioSource;

   

    public bool isRandPlayMusic = false;
    /// <summary>
    /// Accumulates idle seconds for the music channel and is reset after each automatic track
    /// change.
    /// </summary>
    private float curWaitMusicTime = 0;
    private int waitRandMusicTime = 5;
    /// <summary>
    /// Starts at 0, so the first automatic advance plays backgroundAudio[1].
    /// </summary>
    private int curMusicID = 0;
    protected bool isOpenMusic = true;
    public float musicVolume = 0.5f;

    public virtual void Start()
    {
        Init();
        if (StaticInfo.Setting != null)
        {

            OpenALL(StaticInfo.Setting.isOpenMusic);
        }
        // Runs after OpenALL, so every source starts at volume 1 until a play call sets its own
        // volume.
        AllVolume(1f);
    }

    public virtual void FixedUpdate()
    {
        if (StaticInfo.Setting != null)
        {
            // F turns music off and sets all eight flags in TestFirst to true. G turns music on
            // and clears them, and both save the profile.
            if (Input.GetKeyDown(KeyCode.F))
            {
                StaticInfo.Setting.isOpenMusic = false;
                TestFirst(true);
                
                FileOperation.SaveProfile();
            }
            else if (Input.GetKeyDown(KeyCode.G))
            {
                StaticInfo.Setting.isOpenMusic = true;
                TestFirst(false);
                FileOperation.SaveProfile();
            }
            // Mute is reapplied on every step, so a change to Setting made elsewhere takes effect
            // within one physics step.
            OpenALL(StaticInfo.Setting.isOpenMusic);
        }
        else
        {
            // With no setting loaded, all sources stay muted.
            OpenALL(false);
        }

        // For example, with 3 background tracks and curMusicID 2, the next advance gives 3, which
        // wraps to 0.
        if (isRandPlayMusic && !audioSource[0].isPlaying)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this adds up in
            // physics-step increments.
            curWaitMusicTime += Time.deltaTime;
            if (curWaitMusicTime >= waitRandMusicTime)
            {
                curMusicID += 1;            
                if (curMusicID >= backgroundAudio.Length)
                {
                    curMusicID = 0;
                }
                PlayCirculationMusic(curMusicID);
                curWaitMusicTime = 0;
            }
        }

    }

    /// <summary>
    /// 如果隔帧加载，或者需要等待一定时间的加载，，请使用这个方法，
    /// 引擎为实现gameobject音效播放和循环可选功能提供，
    /// 注意此方法以后会被移除
    /// </summary>
    public void Init()
    {
        dictionary = new Dictionary<string, AudioClip>();
        effectDic = new Dictionary<string, AudioClip>();
        // Null slots are skipped, and nothing is added for empty arrays.
        if (backgroundAudio.Length != 0)
        {
            for (int i = 0; i < backgroundAudio.Length; i++)
            {
                if (backgroundAudio[i] != null)
                {
                    dictionary.Add(backgroundAudio[i].name, backgroundAudio[i]);
                }
            }
        }
        if (audioClipSource.Length != 0)
        {
            for (int i = 0; i < audioClipSource.Length; i++)
            {
                if (audioClipSource[i] != null)
                {
                    dictionary.Add(audioClipSource[i].name, audioClipSource[i]);
                }
            }
        }
        if (soundEffect.Length != 0)
        {
            for (int i = 0; i < soundEffect.Length; i++)
            {
                if (soundEffect[i] != null)
                {
                    effectDic.Add(soundEffect[i].name, soundEffect[i]);
                }
            }
        }
    }
    /// <summary>
    /// Sets all eight Setting flags to the same value.
    /// </summary>
    void TestFirst(bool isOpen )
    {
        StaticInfo.Setting.isInsAcc = isOpen;
        StaticInfo.Setting.isInsBlo = isOpen;
        StaticInfo.Setting.isInsDeacc = isOpen;
        StaticInfo.Setting.isInsFly = isOpen;
        StaticInfo.Setting.isInsGho = isOpen;
        StaticInfo.Setting.isInsGold = isOpen;
        StaticInfo.Setting.isInsInv = isOpen;
        StaticInfo.Setting.isInsRoad = isOpen;
     
    }
    /// <summary>
    /// 设置单个统一音量。
    /// </summary>
    /// <param name="volume"></param>
    public void AllVolume(float volume)
    {
        for (int i = 0; i < audioSource.Length; i++)
        {
            audioSource[i].volume = volume;
        }
    }
    private void OpenALL(bool isOpen)
    {
        // Mute is the inverse of the on flag.
        bool mute = isOpen == true ? false : true;
        for (int i = 0; i < audioSource.Length; i++)
        {
            audioSource[i].mute = mute;       
        }
    }
    #region 播放的东西放在这里
    /// <summary>
    /// 直接拿名字播放音效如果不清楚使用这个函数的最好自己建立一个按名字读取音效的函数也可以直接按名字修改。
    /// 但是不要用这个播放背景音乐。
    /// </summary>
    /// <param name="name"></param>
    public void PlayMusic(string name)
    {
        PlayMusic(name, musicVolume);
    }
    public void PlayMusic(string name, float volume)
    {
        // Unknown names are ignored. Otherwise the clip replaces whatever source 0 was playing.
        if (dictionary.ContainsKey(name))
        {
            audioSource[0].volume = volume;
            audioSource[0].clip = dictionary[name];
            audioSource[0].Play();
        }       
    }
    /// <summary>
    /// 单次播放副音效。
    /// </summary>
    /// <param name="name"></param>
    public void PlaySource(string name)
    {
        if (dictionary.ContainsKey(name))
        {
            // Stopping first cuts off any earlier one-shot on source 1 before the new one starts.
            audioSource[1].Stop();
            audioSource[1].PlayOneShot(dictionary[name]);
        }
    }
    /// <summary>
    /// 根据背景音乐串的位置号播放背景音乐。
    /// 准备播放的音乐组。
    /// </summary>
    /// <param name="id"></param>
    public void PlayCirculationMusic(int id)
    {
        // Ids at or past the array length are ignored.
        if (id >= backgroundAudio.Length) return;
        audioSource[0].volume = musicVolume;
        audioSource[0].clip = backgroundAudio[id];
        audioSource[0].Play();
    }
    /// <summary>
    /// 带并且带有声音设定的音乐播放从地址0开始播放，一定要保证有地址0
    /// </summary>
    /// <param name="volume"></param>
    /// <param name="id"></param>
    public void PlayCirculationMusic(int id, float volume)
    {
        // Same as the single-argument version, but uses the given volume instead of musicVolume.
        if (id >= backgroundAudio.Length) return;
        audioSource[0].volume = volume;
        audioSource[0].clip = backgroundAudio[id];
        audioSource[0].Play();
    }
    #endregion
   

}
