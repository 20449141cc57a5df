/*
 * Extends the base audio component with a looping car engine source, a fixed one-shot source and a
 * pool of effect sources. Voice lines go through source 1 and are gated by flags: isFirstOver,
 * isCopilotOver, isOver and isConfOver. Invoke resets each flag after the clip's length. Effects
 * are addressed by 1-based ids into StaticInfo.modelSound, whose entries give the clip names, a
 * play chance in percent and a grade. PlayEffect places each effect into a pool slot and can cut
 * off a sound of lower priority, with GetSoundLevelPriority ranking the grades. The extra sources
 * are muted by this class's own OpenALL after the base step has muted the audioSource array.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
public class GameMusicSource : AudioBase
{
	/// <summary>
	/// 游戏车辆只能运行时播放引擎
	/// </summary>
    public AudioSource audioRunPlay;
    /// <summary>
    /// 游戏车辆固定播放声音.
    /// </summary>
    public AudioSource audioFixationPlay;
	/// <summary>
	/// 游戏音效播放源组用来播放的游戏中循环播放重复声音的声源
	/// </summary>
    public AudioSource[] audioEffectSource;
    private AudioSource nitrogenSource;//氮气特殊处理

    /// <summary>
    /// Holds the grade last played in each audioEffectSource slot, with -1 meaning none yet. It is
    /// created lazily by PlayEffect.
    /// </summary>
    private List<int> saveSoundLevel;



	public bool isFirstOver = true;
    public bool isCopilotOver = true;
    public bool isConfOver = true;
    /// <summary>
    /// Closed while the attacked voice plays, and reopened by SetActiviteVoice.
    /// </summary>
    private bool isOver = true;
	/// <summary>
	/// 暂时未用到声音类型是这样的。
	/// </summary>
    public VoiceType voiceType = VoiceType.Common;

    public override void Start()
    {
        base.Start();
        // base.Start set every source to 1, so the music channel is set back to musicVolume here.
        audioSource[0].volume = musicVolume;
    }
	/// <summary>
	/// 更新帧函数。
	/// </summary>
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Setting is read here without a null check.
        OpenALL(StaticInfo.Setting.isOpenMusic);
    }
    /// <summary>
    /// 设置背景音乐循环
    /// </summary>
    /// <param name="loop"></param>
    public void SetLoopMusic(bool loop)
    {
        audioSource[0].loop = loop;
    }
    /// <summary>
    /// 停止背景音乐。
    /// </summary>
    public void StopMusic()
    {
        audioSource[0].Stop();
    }
    /// <summary>
    /// 停止人声
    /// </summary>
    public void StopVoice()
    {
        audioSource[1].Stop();
    }
    public void PlayVoice(string name, VoiceType type)
    {
        // Reads the flag on the shared GamingMusicSource instance, not on this object.
        if (StaticInfo.GamingMusicSource.isFirstOver == true)
        {
            if (StaticInfo.GameModel != StaticInfo.ModelType.NewBie)
            {


            // voiceType is recorded even when the later checks play nothing.
            voiceType = type;
                switch (type)
                {
					case VoiceType.Copilot://领航员
                    PlayCopilot(name);
                    break;

					case VoiceType.Common://所有声音包括引导声音暂时未分离
                    case VoiceType.Conf:
                    // Common and Conf lines are skipped entirely while a copilot line is still
                    // playing.
                    if (isCopilotOver == true)
                    {
                        if (name == "AccelerationZone_Nomal" || name == "Deceleratio_Nomal" || name == "NitrogenCylinder_Use_Nomal")
                        {
                            PlayVoiceRatio(name, 10);
                        }
                        else  if (name == "Ghost_Eat" || name == "Ghost_Eat_2" ||
                            name == "RoadRage_Eat" || name == "RoadRage_Eat_2"
                            || name == "Invincible_Eat" || name == "Invincible_Eat_2")
                        {
                            PlayVoiceRatio(name, 20);
                        }
                        else if (name == "PassPoint_1" || name == "PassPoint_2" || name == "PassPoint_5" || name == "PassPoint_6"
                            || name == "PassPoint_3" || name == "PassPoint_4")
                        {
                            PlayVoiceRatio(name, 80);
                        }
                        else if (name == "Gold_Eat" || name == "Gold_Eat_2")
                        {
                            PlayVoiceRatio(name, 5);
                        }
                        else if (name == "BeAttacked")
                        {
                            PlayAttacked(name);
                        }
                        else
                        {
                            // Any other name plays unconditionally and cuts off the current voice.
                            PlayVoice(name);
                        }

                    }
                    break;
				case VoiceType.First:
				default:
					break;
                }
            }
        }
        else
        {
            return;
        }

    }
    /// <summary>
    /// Unlike PlayOneShot, this replaces the clip assigned to source 1.
    /// </summary>
    public void PlayVoice(string name)
    {
        if (dictionary.ContainsKey(name))
        {
            audioSource[1].Stop();
            audioSource[1].clip = dictionary[name];
            audioSource[1].Play();
        }
    }
    /// <summary>
    /// 播放声音有确认的声音很多会用到
    /// </summary>
    /// <param name="name"></param>
    /// <param name="type"></param>
    public void PlayVoiceConf(string name, VoiceType type)
    {
        if (dictionary.ContainsKey(name))
        {
            // isConfOver stays false until the clip's length has elapsed. The Invoke method name
            // must match SetConfVoice exactly.
            isConfOver = false;
            audioSource[1].Stop();
            audioSource[1].clip = dictionary[name];
            audioSource[1].Play();
            float time = dictionary[name].length;
            Invoke("SetConfVoice", time);
        }
    }


    void SetConfVoice()
    {
        isConfOver = true;
    }
    /// <summary>
    /// 被攻击的声音播放。
    /// </summary>
    /// <param name="name"></param>
    public void PlayAttacked(string name)
    {
        // The gate closes for the clip's full length even when the random roll in PlayLastVoice
        // plays nothing.
        if (dictionary.ContainsKey(name) && isOver)
        {
            isOver = false;
            PlayLastVoice(name, 10);
            float time = dictionary[name].length;
            // SetActiviteVoice also reopens isCopilotOver when it fires.
            Invoke("SetActiviteVoice", time);
        }
    }
    /// <summary>
    /// 不同语音组有不同的语音播出概率
    /// </summary>
    /// <param name="name"></param>
    /// <param name="ratio"></param>
    private void PlayVoiceRatio(string name, int ratio)
    {
        if (dictionary.ContainsKey(name))
        {
            // The integer overload returns 0 to 99, so a ratio of 80 passes for 80 of the 100
            // values, 100 always plays and 0 never does.
            int num = UnityEngine.Random.Range(0, 100);
            if (num < ratio)
            {
                audioSource[1].Stop();
                audioSource[1].PlayOneShot(dictionary[name]);
            }
            else return;
        }

    }
    public void PlayLastVoice(string name,int radio)
    {
        if (dictionary.ContainsKey(name))
        {
            // The integer overload excludes the maximum and plays only on a 1. With radio 10 the
            // draw is 0 to 9, so the chance is 1 in 10, and a radio of 0 or 1 never plays.
            int num = UnityEngine.Random.Range(0, radio);
            if (num == 1)
            {
                audioSource[1].Stop();
                audioSource[1].PlayOneShot(dictionary[name]);
            }
            else return;                  
        }
    }
    private void PlayCopilot(string name)
    {
        if (dictionary.ContainsKey(name) && isCopilotOver == true)
        {
            // Closing this flag also blocks Common and Conf lines in PlayVoice until the clip
            // ends.
            isCopilotOver = false;
            audioSource[1].Stop();
            audioSource[1].clip = dictionary[name];
            audioSource[1].Play();
            float time = dictionary[name].length;
            Invoke("SetActiviteVoice", time);
        }
    }

    /// <summary>
    /// One reset serves both the copilot gate and the attacked gate.
    /// </summary>
    public void SetActiviteVoice()
    {
        isOver = true;
        isCopilotOver = true;
    }

	/// <summary>
	/// 声音第一次播放时所有声音都障地。
	/// </summary>
	/// <param name="name">Name.</param>
    public void PlayFirstTime(string name)
    {
        if (dictionary.ContainsKey(name))
        {
            audioSource[1].Stop();
            // Ducking runs before source 1 is raised to 0.8, because ChangeVolume also lowers
            // source 1.
            ChangeVolume(0.3f);
            audioSource[1].volume = 0.8f;
            audioSource[1].clip = dictionary[name];
            audioSource[1].Play();
            // The extra half second keeps the mix ducked slightly past the end of the clip.
            float time = dictionary[name].length+0.5f;
            Invoke("RevertVolume", time);
        }
    }
    /// <summary>
    /// 为第一次播放障地。
    /// </summary>
    /// <param name="volume"></param>
    void ChangeVolume(float volume)
    {
        // For example, 0.3 gives music 0.15 and every other source 0.3.
        audioSource[0].volume = volume/2f;
        for (int i = 1; i < audioSource.Length; i++)
        {
            audioSource[i].volume = volume;
        }

        // The separate playAudio component, when present, is ducked as well.
        if (StaticInfo.playAudio != null)
        {
            StaticInfo.playAudio.AllVolume(volume);
        }
    }
    /// <summary>
    /// 第一次播放声音后恢复声音。
    /// </summary>
    void RevertVolume()
    {
        // Fixed levels are restored rather than the levels from before ducking: music 0.5, voice
        // 0.8 and all other sources 1.0.
        audioSource[0].volume = 0.5f;
        audioSource[1].volume = 0.8f;


        for (int i = 2; i < audioSource.Length; i++)
        {
            audioSource[i].volume = 1.0f;
        }

        if (StaticInfo.playAudio != null)
        {
            StaticInfo.playAudio.AllVolume(1f);
        }
        // Reopens the gate that PlayVoice checks on the shared instance.
        StaticInfo.GamingMusicSource.isFirstOver = true;
    }

    /// <summary>
    /// This private method is distinct from the base one of the same name. It mutes only the effect
    /// pool and the two car sources.
    /// </summary>
    private void OpenALL(bool isOpen)
    {
        bool mute = isOpen == true ? false : true;
       

        for (int i = 0; i < audioEffectSource.Length; i++)
        {
            audioEffectSource[i].mute = mute;
        }
        audioRunPlay.mute = mute;
        audioFixationPlay.mute = mute;
    }


    #region 新的规范
    /// <summary>
    /// 模式运行时引擎声音。
    /// </summary>
    /// <param name="id"></param>
   public void PlayCarRun(int id)
    {
        // Only the first name of the model is used, and the clip keeps looping until stopped or
        // replaced.
        if (id > StaticInfo.modelSound.Length)
        { return; }
        if (audioRunPlay == null) { return; }
        var model = StaticInfo.modelSound[id - 1];
        string audioName = model.name[0];
        if (effectDic.ContainsKey(audioName))
        {
            audioRunPlay.clip = effectDic[audioName];
            audioRunPlay.Play();
            audioRunPlay.loop = true;
        }
    }

   public bool IsPlayRunSound(int id)       
   {
       // Always returns false whatever the id.
       return false;
   }

   public void PlayOneShot(int id)
   {
       // ids are 1-based. This check and the others below allow id == Length, the last
       // modelSound entry.
       if (id > StaticInfo.modelSound.Length)
       { return; }
       // audioFixationPlay uses PlayOneShot, so repeated shots overlap instead of cutting each
       // other off.
       var model = StaticInfo.modelSound[id - 1];
       string audioName = model.name[0];
       if (effectDic.ContainsKey(audioName) && effectDic[audioName]!=null)
       {
           audioFixationPlay.PlayOneShot(effectDic[audioName]);
       }
   }

    /// <summary>
    /// 声音管理器。
    /// </summary>
    /// <param name="id"></param>
    public void PlayEffect(int id, bool isNpcSound = false)      
    {
        if (id > StaticInfo.modelSound.Length)
        { return; }

		//因為遊戲結束了，所以關閉聲音的播放後發來的聲音指示。
        if (StaticInfo.brain != null)
        {
            // After the game has ended, effect requests are dropped.
            if (StaticInfo.brain.isGameEnd)
            {
                return;
            }
        }

        // The list is sized from the pool length at the first call only.
        if (saveSoundLevel == null)
        {
            saveSoundLevel = new List<int>();
            for (int i = 0; i < audioEffectSource.Length; i++)
            {
                saveSoundLevel.Add(-1);
            }
        }
        var model = StaticInfo.modelSound[id - 1];
        string audioName = string.Empty;
        if (model.name.Length > 1)
        {
			//如果同一种声音可能发出几种不同的声音就爽快选择一种。
			//现在是三种碰撞声音最多。
            audioName = model.name[UnityEngine.Random.Range(0, model.name.Length)];
        }
        else
        {
            audioName = model.name[0];
        }
        int ratio = UnityEngine.Random.Range(0, 100);
        // The clip must exist and the roll must be below model.ratio, so a ratio of 100 always
        // plays and 0 never does.
        if (effectDic.ContainsKey(audioName) && effectDic[audioName] != null && ratio < model.ratio)
        {
            // The first qualifying slot wins: an empty slot, an idle slot, or one playing a
            // lower-priority grade. For example, a new grade 13 (priority 14) replaces a playing
            // grade 14 (priority 1). Equal priority does not replace, and when no slot qualifies
            // the sound is dropped.
            for (int i = 0; i < audioEffectSource.Length; i++)
            {
                bool canPlay = false;
                if (audioEffectSource[i].clip == null)
                {
                    canPlay = true;
                }
                else if (audioEffectSource[i].isPlaying == false)
                {
                    canPlay = true;
                }
                else if (GetSoundLevelPriority(model.grade) > GetSoundLevelPriority(saveSoundLevel[i]))
                {
                    canPlay = true;
                }
                if (canPlay)
                {
                    if (isNpcSound)
                    {
                        // NPC sounds play at half volume.
                        audioEffectSource[i].volume = 0.5f;
                    }
                    else
                    {
                        audioEffectSource[i].volume = 1.0f;
                    }
                    audioEffectSource[i].Stop();
                    audioEffectSource[i].clip = effectDic[audioName];
                    audioEffectSource[i].Play();
                    // The stored grade lets later calls compare priority against this sound.
                    saveSoundLevel[i] = model.grade;
                    break;                  //找到就break继续播放下个音频的时候，仅仅替换一个冲突
                }
            }
        }
    }

    public bool IsPlayingEffect(int id)
    {
        if (id > StaticInfo.modelSound.Length)
        { return false; }
        // Only the first name is checked, by clip name, and the slot must be playing.
        var model = StaticInfo.modelSound[id - 1];
        string audioName = model.name[0];
        if (effectDic.ContainsKey(audioName))
        {
            for (int i = 0; i < audioEffectSource.Length; i++)
            {
                if (audioEffectSource[i].clip != null && audioEffectSource[i].clip.name == audioName && audioEffectSource[i].isPlaying)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public void StopEffect(int id)
    {
        if (id > StaticInfo.modelSound.Length)
        { return; }
        var model = StaticInfo.modelSound[id - 1];
        string audioName = model.name[0];
        for (int i = 0; i < audioEffectSource.Length; i++)
        {
            // Only the first matching slot stops. Its clip stays assigned, so the slot counts as
            // idle rather than empty.
            if (audioEffectSource[i].clip != null && audioEffectSource[i].clip.name == audioName)
            {
                audioEffectSource[i].Stop();
                break;
            }
        }
    }
    public void StopAllEffect()
    {
        for (int i = 0; i < audioEffectSource.Length; i++)
        {
            // Clearing the clip makes each slot count as empty in PlayEffect.
            audioEffectSource[i].clip = null;
            audioEffectSource[i].Stop();
        }
    }
    private int GetSoundLevelPriority(int levelID)
    {
        // A higher number wins when PlayEffect compares priorities. Grade 13 ranks highest at 14,
        // grade 14 lowest at 1, and unlisted grades return -1, so any listed grade replaces them.
        switch (levelID)
        {
            case 14:  //撞击 特效减弱
                return 1;
            case 16:  //死亡
                return 2;
            case 15:  //复活
                return 3;
            case 12:  //获得金币
                return 4;
            case 11:  //受到攻击
                return 5;
            case 10:  //超车
                return 6;
            case 9:   //bufbeat
                return 7;
            case 3:   //label
                return 8;
            case 1:   //start race
                return 9;
            case 2:   //steer
                return 10;
            case 8:   //Treasure box beat
                return 11;
            case 4:   //暂不使用
                return 12;
            case 7:   //说话音效
                return 13;
            case 13:  //赛车碰撞
                return 14;
            default:
                return -1;
        }
    }

    /// <summary>
    /// 判断是否播放了指定的音频
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsPlayNameEffect(int id)
    {

        if (id > StaticInfo.modelSound.Length)
        { return false; }
        var model = StaticInfo.modelSound[id - 1];
        // A null model returns false instead of throwing.
        if (model == null) { return false; }
        string audioName = string.Empty;
        if (model.name.Length > 1)
        {
            // For a model with several names, one is picked at random here, so repeated calls for
            // the same id can check different clips.
            audioName = model.name[UnityEngine.Random.Range(0, model.name.Length)];
        }
        else
        {
            audioName = model.name[0];
        }

        if (effectDic.ContainsKey(audioName))
        {
            // Checks every slot, since PlayEffect uses the first free slot.
            for (int i = 0; i < audioEffectSource.Length; i++)
            {
                // Compares clip references only and ignores whether the slot is still playing.
                if (audioEffectSource[i].clip == effectDic[audioName]) return true;
            }
        }
        return false;
    }

    #endregion
    



}
