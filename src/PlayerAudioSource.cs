/*
 * Plays in-race car sounds from AudioBase's clip dictionary across fixed AudioSource slots. Slot 0
 * carries the run sound, 1 nitrogen, 2 common sounds, 3 weapons, 4 props, 5 drifting and 6 speed
 * buffs, so audioSource needs at least seven entries. Callers pass a SoundType, which GetSoundName
 * turns into a dictionary key, and a key that is not present plays nothing. PlayCommon instead
 * takes a raw key and refuses overlapping calls until the current clip's length has passed.
 */
using UnityEngine;

public class PlayerAudioSource : AudioBase
{
    /// <summary>
    /// 语音类型
    /// </summary>
    public enum SoundType
    {
        /// <summary>
        /// 跑动音
        /// </summary>
        Run,
        /// <summary>
        /// 换道音
        /// </summary>
        Shift,
        /// <summary>
        /// 获得道具
        /// </summary>
        Prop,
        /// <summary>
        /// 换道疾速
        /// </summary>
        TransienceAcc,
        /// <summary>
        /// 超车加速
        /// </summary>
        OvertakeAcc,
        /// <summary>
        /// 氮气
        /// </summary>
        Nitrogen1,
        Nitrogen2,
        Nitrogen3,
        /// <summary>
        /// 获得金币
        /// </summary>
        Coin,
        /// <summary>
        /// 机枪
        /// </summary>
        GatlingGun,
        LaserGun,
        GuidedMissile,
        /// <summary>
        /// 漂移
        /// </summary>
        Drifting,
        /// <summary>
        /// 无敌
        /// </summary>
        Super,
        /// <summary>
        /// 幽灵
        /// </summary>
        Ghost,
        GhostOvertake,
        /// <summary>
        /// 直升飞机
        /// </summary>
        Plane,
        /// <summary>
        /// 爆炸
        /// </summary>
        CarBomb,
        CarBomb2,
        /// <summary>
        /// 死亡
        /// </summary>
        CarDie,
        /// <summary>
        /// 碰撞
        /// </summary>
        CarCol1,
        CarCol2,
        CarCol3,
    }

    /// <summary>
    /// True while a PlayCommon clip is running; SetNextAudio clears it after the clip's length.
    /// </summary>
    bool audioOver;

    public override void Start() { 
        base.Start();
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }
    //设置 目标 AudioSource 的clip 为 相应音乐 循环播放
    public AudioSource PlayRunSource(SoundType curType, bool loop)
    {
        string soundName = GetSoundName(curType);

        // If the key is missing, slot 0 keeps whatever clip it already had and is still returned.
        if (dictionary.ContainsKey(soundName))
        {
            audioSource[0].clip = dictionary[soundName];
            audioSource[0].Play();
            audioSource[0].loop = loop;
            // The run sound starts muted, so it is heard only after SetPlayVolume raises it.
            audioSource[0].volume = 0;
        }
        return audioSource[0];
    }

    //设置跑动音量
    public void SetPlayVolume(float volume)
    {
        // Values at or above 0.7 are clamped to 0.7. For example, 0.9 becomes 0.7, while 0.4 stays
        // 0.4.
        if (volume >= 0.7f)
        {
            volume = 0.7f;
        }
        audioSource[0].volume = volume;
    }

    //播放氮气音效
    public void PlayNitrogenSource(SoundType curType)
    {
        if (dictionary == null)
        {
            return;
        }
        string soundName = GetSoundName(curType);

        if (dictionary.ContainsKey(soundName))
        {
            // Stopping first cuts the previous nitrogen one-shot, so only one plays on slot 1 at a
            // time.
            audioSource[1].Stop();
            audioSource[1].PlayOneShot(dictionary[soundName]);
        }
    }

    //停止氮气声音
    public void StopNitrogenSource()
    {
        audioSource[1].Stop();
    }

    //播放通用音效
    public void PlayCommonSound(SoundType type)
    {
        if (dictionary == null)
        {
            return;
        }
        string soundName = GetSoundName(type);
        if (dictionary.ContainsKey(soundName))
        {
            // No Stop is called here, so common one-shots can overlap on slot 2.
            audioSource[2].PlayOneShot(dictionary[soundName]);
        }
    }
    public void PlayCommon(string name)
    {
        // The Stop below also cuts any PlayCommonSound one-shot that is sharing slot 2.
        if (dictionary.ContainsKey(name) && !audioOver)
        {
            this.audioOver = true;
            audioSource[2].Stop();
            audioSource[2].PlayOneShot(dictionary[name]);
            float length = dictionary[name].length;
            // Invoke runs on scaled time. A 2.5 s clip blocks further PlayCommon calls for 2.5 s
            // of game time, and if Time.timeScale is 0 the block lasts until time resumes.
            Invoke("SetNextAudio", length);
        }
    }   
    private void SetNextAudio()
    {
        audioOver = false;
    }

    //播放武器音效
    public void PlayWeaponSound(SoundType type)
    {
        if (dictionary == null)
        {
            return;
        }
        string soundName = GetSoundName(type);
        if (dictionary.ContainsKey(soundName))
        {
            // Weapon one-shots layer on slot 3, which nothing in this class stops.
            audioSource[3].PlayOneShot(dictionary[soundName]);
        }
    }
    //播放道具音效
    public void PlayPropSound(SoundType type)
    {
        if (dictionary == null)
        {
            return;
        }
        string soundName = GetSoundName(type);
        if (dictionary.ContainsKey(soundName))
        {
            audioSource[4].PlayOneShot(dictionary[soundName]);
        }
    }

    //播放漂移音效
    public void PlayDriftingSound(SoundType type)
    {
        if (dictionary == null)
        {
            return;
        }
        string soundName = GetSoundName(type);
        if (dictionary.ContainsKey(soundName))
        {
            audioSource[5].PlayOneShot(dictionary[soundName]);
        }
    }

    //加速音效
    public void PlayBuffSound(SoundType type)
    {
        if (dictionary == null)
        {
            return;
        }
        string soundName = GetSoundName(type);
        if (dictionary.ContainsKey(soundName))
        {
            audioSource[6].PlayOneShot(dictionary[soundName]);
        }
    }

    //通过传进来的Type 得到 要播放的音乐名称
    public string GetSoundName(SoundType curType)
    {
        // Every declared SoundType member has a case, and each returns exactly the member's own
        // name as the key.
        string soundName = string.Empty;
        switch (curType)
        {
            case SoundType.Run:
                soundName = "Run";
                break;
            case SoundType.Shift:
                soundName = "Shift";
                break;
            case SoundType.Prop:
                soundName = "Prop";
                break;
            case SoundType.TransienceAcc:
                soundName = "TransienceAcc";
                break;
            case SoundType.OvertakeAcc:
                soundName = "OvertakeAcc";
                break;
            case SoundType.Nitrogen1:
                soundName = "Nitrogen1";
                break;
            case SoundType.Nitrogen2:
                soundName = "Nitrogen2";
                break;
            case SoundType.Nitrogen3:
                soundName = "Nitrogen3";
                break;
            case SoundType.Coin:
                soundName = "Coin";
                break;
            case SoundType.GatlingGun:
                soundName = "GatlingGun";
                break;
            case SoundType.LaserGun:
                soundName = "LaserGun";
                break;
            case SoundType.GuidedMissile:
                soundName = "GuidedMissile";
                break;
            case SoundType.Drifting:
                soundName = "Drifting";
                break;
            case SoundType.Super:
                soundName = "Super";
                break;
            case SoundType.Ghost:
                soundName = "Ghost";
                break;
            case SoundType.GhostOvertake:
                soundName = "GhostOvertake";
                break;
            case SoundType.Plane:
                soundName = "Plane";
                break;
            case SoundType.CarBomb:
                soundName = "CarBomb";
                break;
            case SoundType.CarBomb2:
                soundName = "CarBomb2";
                break;
            case SoundType.CarDie:
                soundName = "CarDie";
                break;
            case SoundType.CarCol1:
                soundName = "CarCol1";
                break;
            case SoundType.CarCol2:
                soundName = "CarCol2";
                break;
            case SoundType.CarCol3:
                soundName = "CarCol3";
                break;
        }
        return soundName;
    }
}
