/*
 * Runs one arena spawning tick. It stops when there is no player car or the car is dead. Unless
 * spawning is off or a special road pauses it, it adds the car's per-tick movement to the shared
 * spawn distance, then spawns items, goods and NPCs in that order.
 */
using UnityEngine;

//终极赛车场
//加速后中间都是车 但是必须控制在一段距离内都不产生东西  //初始化创建的时候 特殊场景的物品出现概率应该降低不应该直接加速带和火障碍继续创建
public partial class CreateSceneObject : MonoBehaviour 
{
    #region paramater

    #endregion

    //实体逻辑
    public void ArenaPatternCreateObj()
    {
        if (carControl == null)
        {
            return;
        }
        if (carControl.carStatus.curStatus == (int)CarStatus.status.Die) { return; }
        //设置模式
        if (isCreateSceneObj && !CheckSpecialRoad())
        {
            createObjDistance += carControl.moveSpeedS;
        }
        //------------------------------
        CreateStepObjLogic();
        //道具创建
        ArenaCreateItem();
        //创建模型
        ArenaCreateGoods();
        //创建NPC
        ArenaCreateNPC();
    }


    //道具
    void ArenaCreateItem()
    {
        CreateItem();
    }

    //模型道具创建
    void ArenaCreateGoods()
    {
        CreateGoods();
    }

    //创建Npc
    void ArenaCreateNPC()
    {
        CreateNPC();
    }
}
