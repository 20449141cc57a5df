/*
 * Holds the title, rule text and scoring tables for three promotion race schemes, plus the shared
 * message table used for server result codes. SetMainUI stores the chosen scheme index in random
 * and shows the first five scoring lines; SetIntegration later reuses that index to fill the full
 * list.
 */
using UnityEngine;
using System.Collections.Generic;


public class LevelIntegration : MonoBehaviour {

	public List<UILabel> listMainlbl;
	public List<UILabel> listIntegration;
	public UISprite sprTitle;
	public UILabel ruleLabel;
	private string[] arrayTitleName = new string[]{ "PromotionTitle", "PromotionTitle1", "PromotionTitle2" };
	private string[] arrayScheme = new string[]{"晋级赛分为海选、晋级、决赛3个阶段！决赛阶段奖励最丰富哦！脚踩油门，全力冲刺！夺得第一便是唯一的目标！", 
		"晋级赛分为海选、晋级、决赛3个阶段！决赛阶段奖励最丰富哦！消灭一切阻挡在前方的敌人！碾过累累残骸，用实力证明一切！", 
		"晋级赛分为海选、晋级、决赛3个阶段！决赛阶段奖励最丰富哦！车技花哨？枪法风骚？在这残酷的比赛中通通没有作用，只有活下去，才是你唯一的目标！"};
	public static string[] koName = new string[]{ "当天没比赛","海选阶段", "晋级阶段", "决赛阶段", "比赛已结束" };
	/// <summary>
	/// Indexed by server result codes. Entry 7 reads koName[StaticInfo.KoRaceLevel] once, when the
	/// static field is initialised, so it names the stage current at that moment.
	/// </summary>
	public static string[] tempArray = new string[]{"可以参加", "无法参加", "体力为0", 
		"【晋级赛】的参赛次数已达上限啦！\n去别的比赛或关卡看看吧~", "不是开放时间", "今天没比赛", "上传结果失败", 
		"您未获得" + koName[StaticInfo.KoRaceLevel]+ "的参赛资格哦~请下次再来吧！", "金币不够", "保留，暂时未用这个错误代码", "时间未结束", "钻石不够"};

	string[][] array;
	/// <summary>
	/// Built once: the first scheme has 11 lines and the other two have 10.
	/// </summary>
	public string[][] GetArray{
		get{
			if(array == null){
				array = new string[3][];
				
				array[0] = new string[]{"被淘汰：              0", 
					"到终点第一名： +20",
					"到终点第二名： +15",
					"到终点第三名： +10",
					"到终点第四名： +6",
					"到终点第五名： +3",
					"到终点第六名： +1",
					"击杀玩家： +4",
					"惊险超车： +1",
					"拾取道具： +2",
					"击杀NPC： +1"
					};
				
				array[1] = new string[]{
					"倒数第一个死： +20",
					"倒数第二个死： +15",
					"倒数第三个死： +10",
					"倒数第四个死： +6",
					"倒数第五个死： +3",
					"倒数第六个死： +1",
					"击杀玩家： +4",
					"惊险超车： +1",
					"拾取道具： +2",
					"击杀NPC： +1"
					};
				
				array[2] = new string[]{
					"击杀数第一： +20",
					"击杀数第二： +15",
					"击杀数第三： +10",
					"击杀数第四： +6",
					"击杀数第五： +3",
					"击杀数第六： +1",
					"击杀玩家： +4",
					"惊险超车： +1",
					"拾取道具： +2",
					"击杀NPC： +1"
					};
			}
			
			return array;
		}
	}

	public static void GameQualification(int i) {
		NetworkMono.Show("确定",tempArray[i], null);
	}

	int random;
	public void SetIntegration() {
		Set(listIntegration, GetArray[random].Length);
	}

	public void SetMainUI(int i) {
		// i must be 0, 1 or 2, matching the three titles and rule texts.
		sprTitle.spriteName = arrayTitleName[i];
		ruleLabel.text = arrayScheme[i];
		random = i;
		Set(listMainlbl, 5);
	}

	public void Set(List<UILabel> list, int count) {
		// Shows min(count, rows) labels and hides those from index rows onward. For scheme 1 with
		// count 5, labels 0–4 are set, 5–9 keep their old state, and 10 and above are hidden.
		for (int i = 0; i < GetArray[random].Length && i < count; i++) {
			list[i].text = GetArray[random][i];
			list[i].gameObject.SetActive(true);
		}
		for (int i = GetArray[random].Length; i < list.Count; i++) {
			list[i].gameObject.SetActive(false);
		}
	}
}
