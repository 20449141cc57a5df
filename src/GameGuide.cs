using UnityEngine;

 public class GameGuide {

    
	public  enum GuideType
	{
        /// <summary>
		/// 超车策略
		/// </summary>
		Overtake, 
		
		/// <summary>
		///  漂移策略
		/// </summary>
		Drifting 
	}
    public static GuideCondition[] guideCon;
    
    #region
    /// <summary>
    /// 检查显示引导
    /// </summary>
    /// <returns></returns>
    public static bool DisplayGuide(int type)
    {
        int temp = 0;
        for (int i = 0; i < guideCon.Length; i++)
        {
            if (guideCon[i].Check())
            {
                temp++;
            }
        }
        if (temp >= guideCon.Length)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 关闭当前引导
    /// </summary>
    public static void CloseCurrentGuide()
    {
    }
    #endregion
    
}

/// <summary>
/// 触发引导的条件项
/// </summary>

#region GameGuideHandle
public class GuideCondition
{
    /// <summary>
    /// type and value are not stored, and Check always returns false.
    /// </summary>
    public GuideCondition(int type, int value)
    {
    }
    /// <summary>
    /// 检查条件
    /// </summary>
    /// <returns>如果满足条件就返回:true,否则返回false </returns>
    public bool Check() { return false; }
}
#endregion

/// <summary>
/// 一个引导步骤
/// </summary>
public class GuideStep
{
    /// <summary>
    /// 延时
    /// </summary>
    public float Delay;

    /// <summary>
    /// 该步骤是否锁定引导操作
    /// </summary>
    public bool LockScreen;

    /// <summary>
    /// 目标物体
    /// </summary>
    public GameObject Target;

    /// <summary>
    /// 目标物体的屏幕矩形范围
    /// </summary>
    public Rect ActivityRectangle;

    /// <summary>
    /// 步骤完成回调
    /// </summary>
    public BtnCallBack OnFinished;
}

/// <summary>
/// 一个引导，该引导由多个步骤组成
/// </summary>
public class GuideWhatToDo
{


}
