/*
 * Looks up car upgrade costs in a shared JSON table. The lookup methods scan the
 * strengthCarEntitie array of the static m_StrengthCostData for the entry that matches a car
 * scale, ignoring case, and a level, then return one field of that entry as an int.
 * m_StrengthCostData must already hold that array before any lookup, and a lookup with no match
 * returns 0.
 */
using LitJson;
public class GarageConfiguration
{   
    public   const string BasePath = "Configuration/";
    
    public static JsonData m_StrengthCostData;//强化
    JsonData m_CDCostData;  //Cd修理
    
    public GarageConfiguration ()
    {
      
    }
    /// <summary>
    /// 根据车型和等级获取碎片更换量
    /// </summary>
    /// <returns>
    public int GetPieceByCar(string CarScale, int Level)
    {       
        JsonData Strengthen = m_StrengthCostData["strengthCarEntitie"];
        for (int i = 0; i < Strengthen.Count; i++)
        {
             // string.Compare with ignoreCase true, so "Big" and "big" match. The first entry that
             // matches both scale and level wins, so duplicate entries after it are never read.
             if (string.Compare(Strengthen[i]["userCarScale"].ToString(), CarScale, true) == 0)
            {
            
            if (Strengthen[i]["strengthLevel"].ToInt() == Level)//传进来的level
            {
                
                return Strengthen[i]["strengthCostDesc"].ToInt();
            }
            }
        }
        // 0 here means no entry has this scale and level.
        return 0;
    }

    /// <summary>
    /// 根据车型获取更换累计费用  暂不用
    /// </summary>
    /// <returns>
    public int GetUpgradeGoldByCar(string CarScale)
    {        
        // Returns 0 for any car scale.
        return 0;
    }

    /// <summary>
    /// 根据车型和等级获取更换单价量
    /// </summary>
    public int GetGoldByCar(string CarScale, int Level)
    {      
        JsonData Strengthen = m_StrengthCostData["strengthCarEntitie"];
        
        for (int i = 0; i < Strengthen.Count; i++)
        {
            if (string.Compare(Strengthen[i]["userCarScale"].ToString(), CarScale, true) == 0)
            {
            
            if (Strengthen[i]["strengthLevel"].ToInt() == Level)
            {
                // Same search as GetPieceByCar, but it returns strengthCostGold instead of
                // strengthCostDesc.
                return Strengthen[i]["strengthCostGold"].ToInt();
            }
            } 
        }
        return 0;
    }
   
    /// <summary>
    /// 根据车型和等级获取CD更换单价量
    /// </summary>
    public float GetCDByCar(string CarScale, int nLevel)
    {
        // Returns 0 for any scale and level.
        return 0f;
    }
}
