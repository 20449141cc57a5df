/*
 * Loads a fixed set of battle UI prefabs together, then registers each one's asset cacher with
 * ResourceReference so they stay resident.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//战斗全局prefab最先加载存常驻
public class GamingPrefab
{
	public static IEnumerator Load(MonoBehaviour mono)
	{
		var prefabs = new string[] { "UIPrefabs", "LitterMap", "HurtNum", "HurtNumContainer","ValueInfo","ChallengeCheckPoint","CompleteScroe","ChallengeScore","BeginTask",
							"GamingCardTips","UIGamingRank","UIGamingBossHp", "BossRankItem", "BossRank","ResetFree","ResetCareer","GamingBeginTask","GamingPowerProgress", "GamingKillScoreNum",
			                "ToolTime"
		};
		// Waiting here means every bundle has finished loading before its cacher is fetched below.
		yield return mono.StartCoroutine(UIPrefabManager.share.LoadMultipleTogther(prefabs, mono));

		foreach(var s in prefabs){
			var assetCacher = UIPrefabManager.share.GetAssetbundleCacher(s);
			ResourceReference.instance.Add(assetCacher);
		}
	}

}
