using UnityEngine;
/// <summary>
/// 挑战模式的NPCAI('耐力挑战','速度挑战')
/// </summary>
public class NpcChallengeAI : MonoBehaviour {
}
