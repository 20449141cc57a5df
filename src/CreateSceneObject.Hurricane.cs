/*
 * Runs one hurricane spawning tick using the common steps. A missing or dead car ends it.
 * Otherwise the shared spawn distance grows by the car's per-tick movement unless spawning is off
 * or a special road pauses it, and the item, goods and NPC spawners then run in turn.
 */
using UnityEngine;

//龙卷风
//初始化创建的时候 特殊场景的物品出现概率应该降低不应该直接加速带和火障碍继续创建
public partial class CreateSceneObject : MonoBehaviour 
{
    #region paramater

    #endregion

    //实体逻辑
    public void HurricanePatternCreateObj()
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
        HurricaneCreateItem();
        //创建模型
        HurricaneCreateGoods();
        //创建NPC
        HurricaneCreateNPC();
    }


    //道具
    void HurricaneCreateItem()
    {
        CreateItem();
    }

    //模型道具创建
    void HurricaneCreateGoods()
    {
        CreateGoods();
    }

    //创建Npc
    void HurricaneCreateNPC()
    {
        CreateNPC();
    }
}
