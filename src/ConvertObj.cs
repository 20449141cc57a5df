/*
 * Formats a count of seconds as minutes and zero-padded seconds with Chinese unit labels and
 * optional text on each side, or runs a callback instead once the count is used up.
 */
using System;
using UnityEngine;

public class ConvertObj:MonoBehaviour
{

    /// <summary>
    /// 转换时间显示
    /// </summary>
    /// <param name="coutnSecond">需要显示的时间</param>
    /// <param name="callback">回调函数</param>
    /// <returns>转换的字符串</returns>
    public static string ConvertSecond(double coutnSecond, Action callback = null)
    {
        return ConvertSecond(coutnSecond, string.Empty, string.Empty, callback);
    }
    /// <summary>
    /// 转换时间显示
    /// </summary>
    /// <param name="coutnSecond">需要显示的时间</param>
    /// <param name="callback">回调函数</param>
    /// <param name="strLeft">显示左侧的标注</param>
    /// <param name="right">显示右侧的标注</param>
    /// <returns>转换的字符串</returns>
    public static string ConvertSecond(double coutnSecond, string strLeft = "", string right = "", Action callback = null)
    {
        // Zero or negative input invokes the callback, if one is given, and returns an empty
        // string.
        if (coutnSecond <= 0)
        {
            if (callback!=null)
            {
                callback();
            }
            return string.Empty;
        }
        // Fractions are dropped: 125.7 gives minutes 2 and seconds (int)5.7 = 5, which is padded
        // to "05", so the result is strLeft + "2分05秒" + right.
        int minutes = (int)Math.Floor(coutnSecond / 60);
        int seconds = (int)(coutnSecond - 60 * (minutes));
        string str_seconds = seconds < 10 ? "0" + seconds : string.Empty + seconds;
        return strLeft + (minutes) + "分" + (str_seconds) + "秒" + right;
    }
}
