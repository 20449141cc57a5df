/*
 * Static helpers over the shared settings in StaticInfo.Setting. They toggle music and sound,
 * choose the control style stored in gamingButtonState, and read these values back. Each setter
 * saves the whole profile with FileOperation.SaveProfile right after the change. STATE_MIDDLE and
 * STATE_BOTTOM are two int states of the kind SetControlStyle and IsRightStyle take.
 */
using UnityEngine;

public class GameSet
{
    #region Static Field
    public const int STATE_MIDDLE = 0;
    public const int STATE_BOTTOM = 1;
    #endregion

    public GameSet()
    {

    }

    public static void SetMusic()
    {//设置音乐音效
        // Flips the stored flag; calling this twice restores the original value.
        StaticInfo.Setting.isOpenMusic = StaticInfo.Setting.isOpenMusic ? false : true;
        
        if (StaticInfo.UIMusicSource.IsHasMusic())
        {
        }
        FileOperation.SaveProfile();        
    }

    public static void SetSound()
    {//设置音乐音效

        StaticInfo.Setting.isOpenSound = StaticInfo.Setting.isOpenSound ? false : true;
		
        FileOperation.SaveProfile();
		
    }

    public static void SetControlStyle(int state)
    {//设置摇杆按键
        StaticInfo.Setting.gamingButtonState = state;
        // The switch sound plays only when IsHasSound is true, and this happens before the profile
        // is saved.
        if (StaticInfo.UIMusicSource.IsHasSound())
        {
            StaticInfo.UIMusicSource.PlayEffect(UIMusicSource.Effects.SOUND_SWITCH);
        }
        FileOperation.SaveProfile();
    }

    //判断是否设置摇杆按键
    public static bool IsRightStyle(int state)
    {
        return StaticInfo.Setting.gamingButtonState == state;
    }

    //是否开启音乐
    public static bool IsOpenMusic()
    {
        return StaticInfo.Setting.isOpenMusic;
    }
    //是否开启音效
    public static bool IsOpenSound()
    {
        return StaticInfo.Setting.isOpenSound;
    }
}
