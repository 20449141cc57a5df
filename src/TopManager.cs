/*
 * Holds the widgets of one leaderboard row, which PropertyControl.UpdataUI fills from a TopData
 * entry.
 */
using UnityEngine;

public class TopManager : MonoBehaviour
{
	public UISprite rankS;
	public UILabel rankL;
	public UISprite icon;
	public UISprite iconBg;
	public UISprite sex;
	public UILabel Name;
	public UILabel level;
	public UISprite quality;
	public UILabel carName;
	public UILabel gold;
	
	public GameObject rankSObj;
	public GameObject rankLObj;
}
