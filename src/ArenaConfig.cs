/*
 * Collects arena limits, display strings and some shared static state. UIArenaChallengeBar writes
 * ArenaPlayerInfo and currentChallengeScore just before sending a challenge request, so the chosen
 * opponent stays readable afterwards.
 */
using UnityEngine;

public class ArenaConfig {

	public const int ARENA_LOG_COUNT = 10,
					 ARENA_WORLDLIST_COUT = 20;
	public const int STATE_RANK = 0, STATE_INTRODUCE = 1;
	
	/// <summary>
	/// ARENA_LOG_SUCCESS and ARENA_LOG_FAILED open a color tag, and the [-] inside ARENA_LOG_STATE
	/// closes it. ARENA_BUY_TIP prints argument 1 before argument 0.
	/// </summary>
	public const string ARENA_VIP_TIP = "你当天的购买数量已经达到最高上限，提升VIP等级可以购买更多挑战次数！",
						ARENA_BACK = "返回", ARENA_VIP_BUY = "充值",
						ARENA_NO_SCORE = "暂无积分",
						ARENA_LOG_SUCCESS = "[67ff01]胜利", 
						ARENA_LOG_FAILED = "[fe3803]失败",
						ARENA_LOG_CHALLENGE = "你挑战了",
						ARENA_LOG_CHALLENGED = "挑战了你",
						ARENA_LOG_STATE = ",你{0}[-]了",
						ARENA_BUY_TIP = "是否花费{1}{0}购买一次挑战次数？",
						ARENA_BUY_BTN_TEXT = "购买次数",
						ARENA_BUY_MAX = "购买参赛次数已经用完。",
						ARENA_RANK_NAME = "名。",
						ARENA_TIME = "{0}小时{1}分{2}秒",
						ARENA_RULE = "1：在竞技场战斗为1V1模式，比赛时间内第一到达终点为胜利者，竞技过程中死亡会被判定为失败，另外一方为胜利者；\n" +
									 "2：你必须尽可能的击杀任何对手、惊险超车等获得更多的表现分；\n" +
									 "3：惊险超车一次获得1表现分，摧毁一辆车获得1表现分，摧毁对手车辆获得20表现分，胜利通关时间越短获得表现分越多（最多50分）；\n" +
									 "4：失败将不获得积分，竞技胜利可获得基础积分20分，挑战比自己积分高的玩家可获得额外积分（最高5分），玩家在比赛过程中的表现分越高，胜利时额外获得的积分越高（最高25分）；\n" +
									 "5：积分将会影响你的全服排名，排名决定你的每日奖励；\n" +
									 "6：竞技场每天0点进行排名奖励，周一0点清空积分；\n" +
									 "7：每天的挑战次数有上限，通过提升VIP来购买更多的挑战次数；",
						ARENA_RULE_SWITCH_SELECT = "xzfy",
						ARENA_RULE_SWITCH_UNSELECT = "wxzfy";
	
	public static readonly string[] ARENA_DAYS = {
		"今天", "昨天", "前天", "很久以前"
	};
	
	public static readonly string[] ARENA_LOG_RANK = {
		"降至", "不变", "升至"
	};
	
	public static UserBaseInfo ArenaPlayerInfo;
	
	public static double currentChallengeScore, currentPlayerScore;
	
	/// <summary>
	/// Returns {start rank, number of ranks} for a reward tier, counting both ends. Ranks 11 to 20
	/// give {11, 10}. An endIndex of -1 runs the tier to the end of oneRank, so with 50 entries and
	/// start 21 the count is 30.
	/// </summary>
	public static int[] GetRewardCount(int index) {
		int[] temp		= new int[2];
		temp[0] 		= StaticInfo.ArenaConfig.arenaRank[index].startIndex;
		temp[1] 		= StaticInfo.ArenaConfig.arenaRank[index].endIndex == -1 ? StaticInfo.ArenaConfig.oneRank.Count - StaticInfo.ArenaConfig.arenaRank[index].startIndex + 1
									: StaticInfo.ArenaConfig.arenaRank[index].endIndex - StaticInfo.ArenaConfig.arenaRank[index].startIndex + 1;
		return temp;
	}
}
