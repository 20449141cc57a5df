/*
 * Fills one row of a ranking list from a RankingAccountModel and its 1-based place. UpdateInfo
 * hides the row for a null model. Otherwise it works from the model's state. A finished player
 * gets white text plus a rank sprite or the place number. WeedOut, LostConnection and unfinished
 * players get "-" and grey text instead. WeedOut and LostConnection also swap the time for a
 * marker sprite. Finished players show the award that the stored RankingAccountManager returns for
 * their place. The player's own row differs from NPC rows in its background and its diamond count.
 */
using UnityEngine;

public class RankingItem : MonoBehaviour {
    /// <summary>
    /// Shown only for a finished player placed 3 or lower, where its sprite name is built from the
    /// place.
    /// </summary>
    public UISprite rankingIcon;
    /// <summary>
    /// Holds "-" in grey for unsettled states, or the place number in white for a finished player
    /// placed above three.
    /// </summary>
    public UILabel rankingLabel;
    /// <summary>
    /// UpdateInfo shows this background and hides rankingNpcBg when the model reports the player,
    /// and does the reverse otherwise.
    /// </summary>
    public GameObject rankingPlayerBg;
    public GameObject rankingNpcBg;
    public UILabel nameLabel;
    /// <summary>
    /// Visible for Finished and unfinished states and shows the time with three decimals, e.g.
    /// 12.3456 becomes "12.346". Hidden for WeedOut and LostConnection.
    /// </summary>
    public UILabel timeLable;
    /// <summary>
    /// Marker shown only in the WeedOut state and hidden in every other state.
    /// </summary>
    public UISprite weedOutSprite;
    /// <summary>
    /// Marker shown only in the LostConnection state and hidden in every other state.
    /// </summary>
    public UISprite lostSprite;
    /// <summary>
    /// Switched on inside the award loop when a finished player's award has at least one reward
    /// type. Hidden for every state other than Finished.
    /// </summary>
    public GameObject awardObject;
    /// <summary>
    /// Matched to awardLabelList by index: slot i gets the icon of the prop that
    /// StaticInfo.ModelPropType holds for the award's i-th reward type.
    /// </summary>
    public UISprite[] awardIconList;
    /// <summary>
    /// Its length sets how many slots the award loop visits. With 3 labels and an award holding 2
    /// reward types, slots 0 and 1 are filled and the parent of label 2 is hidden. Each label
    /// therefore needs a parent object that stands for its slot.
    /// </summary>
    public UILabel[] awardLabelList;
    /// <summary>
    /// Shown only on the player's own row when the diamond count is above zero.
    /// </summary>
    public GameObject diamondObject;
    public UILabel diamondLabel;

    /// <summary>
    /// Set only by the three-argument UpdateInfo. The Finished branch reads it to look up the award
    /// at index ranking - 1, so place 1 reads award 0. That overload must have run before a
    /// finished row is refreshed through the two-argument one.
    /// </summary>
    private RankingAccountManager accountManager;
    /// <summary>
    /// Becomes true once the row shows a settled state (Finished, WeedOut or LostConnection).
    /// UpdateInfo never sets it back to false, and the unfinished state leaves it as it is.
    /// </summary>
    public bool isFinish = false;
	// Use this for initialization
	void Start () { 
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Stores the manager before drawing, so later two-argument refreshes of this row can still
    /// reach the award table.
    /// </summary>
    public void UpdateInfo( RankingAccountModel model ,int ranking, RankingAccountManager accountManager)
    {
        //初始化排名记录管理器
        this.accountManager = accountManager;
        //更新界面
        UpdateInfo(model, ranking);
    }

    /// <summary>
    /// ranking is 1-based. It is printed as text, picks the rank sprite, and ranking - 1 indexes
    /// the award table.
    /// </summary>
    public void UpdateInfo(RankingAccountModel model, int ranking)
    {
        //更新项可用状态
        if (model == null)
        {
            //使项不可见
            this.gameObject.SetActive(false);
            // A null model returns here, so every other widget keeps whatever it showed before;
            // only the row's active flag changes.
            return;
        }
        else
        {
            //使项可见
            this.gameObject.SetActive(true);
        }

      

        //获取玩家当前状态
        RankingState state = model.GetState();

        //判断比赛状态
        if (state == RankingState.WeedOut || state == RankingState.LostConnection || state == RankingState.unfinished)
        {
            //未完成则不显示名次
            if (rankingIcon != null)
            {
                //隐藏排名图标
                rankingIcon.gameObject.SetActive(false);
            }

            // Unsettled states replace the place with "-" in grey, 178/255 ≈ 0.70 per channel. The
            // same grey is used below for names and unfinished times.
            if (rankingLabel != null)
            {
                //将排名标签改为“-”
                rankingLabel.text = "-";

                //改变标签的颜色为灰色
                rankingLabel.color = new Color(178 / 255f, 178 / 255f, 178 / 255f, 1.0f);
            }
        }
        else//完成则根据等级进行排名
        {
           //判断排名是否在3名之内
            if (ranking <= 3)
            {
                //更改排名标签为不可用
                if (rankingLabel != null)
                {
                    // The sprite branch covers any ranking of 3 or less, not only 1 to 3, so the
                    // number label is switched off for all of them.
                    rankingLabel.gameObject.SetActive(false);
                }

                //更改排名图标为可用
                if (rankingIcon != null)
                {
                    // The sprite name is "Wujin_" followed by the place, e.g. ranking 2 gives
                    // "Wujin_2".
                    rankingIcon.gameObject.SetActive(true);

                    //更改排名图标为对应的排名的图标
                    rankingIcon.spriteName = "Wujin_" + ranking;
                }
            }
            else//完成状态，且排名在3名之外，则显示排名数字
            {
                //更改排名图标为不可用
                if (rankingIcon != null)
                {
                    // Places above three show the number instead of the sprite.
                    rankingIcon.gameObject.SetActive(false);
                }

                //更改排名标签为现用状态
                if (rankingLabel != null)
                {
                    // e.g. ranking 7 shows "7" in full white.
                    rankingLabel.gameObject.SetActive(true);

                    //更改排名标签数值为当前排名
                    rankingLabel.text = ranking.ToString();

                    //更改排名标签颜色为白色
                    rankingLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f, 1.0f);
                }
            }
        }

        //更改名字标签颜色
        if (state == RankingState.Finished)
        {
            //更新名字标签
            if (nameLabel != null)
            {
                //更改名字标签为玩家名字
                nameLabel.text = model.GetName();

                //更改名字标签颜色为白色
                nameLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f, 1.0f);
            }
        }
        else
        {
            //更新名字标签
            if (nameLabel != null)
            {
                //更改名字标签为玩家名字
                nameLabel.text = model.GetName();

                //更改名字标签颜色为灰色
                nameLabel.color = new Color(178 / 255f, 178 / 255f, 178 / 255f, 1.0f);
            }

        }

        //判断关卡进度
        if (state == RankingState.Finished || state == RankingState.unfinished)
        {
            //更改标记暂离图标为不可用
            if (weedOutSprite != null)
            {
                // Finished and unfinished players both keep their time. Only the colour set below
                // tells them apart, so both markers are hidden.
                weedOutSprite.gameObject.SetActive(false);
            }

            //更改失联图标为不可用
            if (lostSprite != null)
            {
                lostSprite.gameObject.SetActive(false);
            }
           
            //更改时间显示界面为可用
            if (timeLable != null)
            {
                //更改时间显示界面为可用
                timeLable.gameObject.SetActive(true);

                //按照xx.xxx的表现形式进行更改
                timeLable.text = model.GetTime().ToString("F3");

                //判断玩家是否已完成
                if (state == RankingState.Finished)
                {
                    //更改时间标签的颜色为白色
                    timeLable.color = new Color(255/255f , 255/255f , 255/255f , 1.0f);
                }
                else//否则更改成灰色
                {
                    // An unfinished player's time uses the same grey as its name.
                    timeLable.color = new Color(178/255f, 178/255f, 178/255f, 1.0f); 
                }
            }
        }
        else if (state == RankingState.LostConnection)//失联状态
        {
            //将时间显示标志去除
            if (timeLable != null)
            {
                //更改时间标签状态为不可用
                timeLable.gameObject.SetActive(false);
            }

            //将暂离效果去除
            if (weedOutSprite != null)
            {
                // LostConnection counts as settled: the time is hidden, the lost marker shown and
                // isFinish set.
                weedOutSprite.gameObject.SetActive(false);
            }

            //播放失联效果
            if (lostSprite != null)
            {
                lostSprite.gameObject.SetActive(true);
            }

            //将排名结算状态置为完成
            isFinish = true;
        }
        else if (state == RankingState.WeedOut)//暂离效果
        {
            //将时间显示标志去除
            if (timeLable != null)
            {
                //更改时间标签状态为不可用
                timeLable.gameObject.SetActive(false);
            }

            //将失联效果去除
            if (lostSprite != null)
            {
                // WeedOut is settled the same way, but it shows its own marker instead of the lost
                // one.
                lostSprite.gameObject.SetActive(false);
            }

            //播放暂离效果
            if (weedOutSprite != null)
            {
                weedOutSprite.gameObject.SetActive(true);
            }

            //将排名结算状态置为完成
            isFinish = true;
        }

        //根据排名判断是否播放奖励表现
        if(state == RankingState.Finished)//仅在该玩家完成时, 播放其奖励
            {
                //设置排名结算状态为完成
                isFinish = true;

                //获取当前玩家当前排名所对应的奖励
                ExcessiveRewardProp award = accountManager.GetAward(ranking - 1);

                //判断奖励是否为空
                if (award != null)
                {
                    //遍历奖励标签
                    for (int index = 0; index < awardLabelList.Length; ++index)
                    {
                        //如果存在则标签更改为对应的内容
                        if (award.RewardType.Length > index)
                        {
                            //显示奖励界面
                            if (awardObject != null)
                            {
                                //标签变的可用
                                awardObject.SetActive(true);
                            }

                            //获取奖励道具信息
                            ModelPropType modelProp = StaticInfo.ModelPropType[award.RewardType[index]];

                            //更改奖励图标
                            awardIconList[index].spriteName = modelProp.PropIConName;

                            //更改数量
                            awardLabelList[index].text = award.RewardCount[index].ToString();
                        }
                        else//否则隐藏该奖励
                        {
                            //将父标签设置为不可用, 下属标签也将变为不可用
                            awardLabelList[index].transform.parent.gameObject.SetActive(false);

                        }
                    }
                }
            }
            else//如果用户未获得则该玩家奖励失活
            {
                //将父标签设置为不可用
                if (awardObject != null)
                {
                    // Any state other than Finished hides the whole award block, whatever an
                    // earlier update showed.
                    awardObject.SetActive(false);
                }
            }

            //根据当前对象是否是玩家来决定显示的背景
            if (model.GetIsPlayer() == true)
            {
                //将玩家背景变为可见
                if (rankingPlayerBg != null)
                {
                    // The player's row uses the player background and may show diamonds.
                    rankingPlayerBg.SetActive(true);
                }
                
                //将NPC背景变为不可见
                if (rankingNpcBg != null)
                {
                    rankingNpcBg.SetActive(false);
                }

                //判断是否有钻石
                if (model.GetDiamondCount() > 0)
                {
                    //将钻石父界面变为可见
                    if (diamondObject != null)
                    {
                        diamondObject.SetActive(true);
                    }

                    //设置文本
                    if (diamondLabel != null)
                    {
                        // e.g. a count of 5 reads "X5".
                        diamondLabel.text = "X" + model.GetDiamondCount();
                    }
                }
                else
                {
                    //将钻石父界面变为不可见
                    if (diamondObject != null)
                    {
                        // A zero or negative count hides the diamond block.
                        diamondObject.SetActive(false);
                    }
                   
                }
            }
            else//否则改变为npc玩家
            { 
                //将玩家背景变为不可见
                if (rankingPlayerBg != null)
                {
                    // NPC rows swap the backgrounds the other way round.
                    rankingPlayerBg.SetActive(false);
                }

                //将NPC背景变为可见
                if (rankingNpcBg != null)
                {
                    rankingNpcBg.SetActive(true);
                }
                //隐藏钻石
                if (diamondObject != null)
                {
                    // NPC rows never show diamonds, whatever count the model holds.
                    diamondObject.SetActive(false);
                }
            }
    }
}
