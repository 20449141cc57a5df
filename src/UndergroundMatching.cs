/*
 * Shows one participant slot on the matching screen: the name, avatar, background colour and a
 * network-state icon. Init either fills the slot at once or runs a reveal in which, for other
 * players, random avatars cycle for one to two seconds. The reveal then sets the manager's
 * AddIndex to 1.
 */
using System.Collections;
using UnityEngine;

public class UndergroundMatching : MonoBehaviour
{
	public UILabel lblName;
	public UISprite sprPhoto;
	public UISprite sprBg;
	public GameObject[] netArray;
	private UndergroundMatchingManager manager;
	private int network;
	/// <summary>
	/// With isState false the slot runs the animated reveal; with true it is filled immediately.
	/// </summary>
	public void Init(Rank rank,UndergroundMatchingManager manager, bool isState, int network)
	{
		this.manager = manager;
		this.network = network;
		if (!isState)
		{
			StartCoroutine(Init(rank));
		}
		else
		{
			GameInit(rank);
		}
	}
	public void RandomPhoto()
	{
		sprPhoto.gameObject.SetActive(true);
		// Range with integers excludes the upper bound, so avatars 0–20 are used.
		sprPhoto.spriteName = UITool.GetAvatarString(Random.Range(0, 21));
	}
	public void GameInit(Rank rank)
	{
		lblName.text = rank.name;
		if (rank.uid == StaticInfo.Setting.Uid)
		{
			sprBg.spriteName = "Dixia_huang";
            // The own slot shows this device's network state; other slots use the network value
            // passed to Init.
            netArray[GetNetworkState].SetActive(true);
        }
		else
		{
			sprBg.spriteName = "Dixia_lan";
			netArray[network].SetActive(true);
		}
		sprPhoto.spriteName = UITool.GetAvatarString(rank.avatar);
		sprPhoto.gameObject.SetActive(true);
	}
	public IEnumerator Init(Rank rank)
	{
		// A null rank leaves the slot untouched and does not update the manager.
		if (rank != null)
		{
			if (rank.uid != StaticInfo.Setting.Uid)
			{
				lblName.gameObject.SetActive(false);
				// Swaps avatars every 0.2 s until CancelInvoke below, after a random wait of 1–2
				// seconds; the player's own slot skips the wait.
				InvokeRepeating("RandomPhoto", 0, 0.2f);
				yield return new WaitForSeconds(Random.Range(1f, 2f));
			}
			CancelInvoke("RandomPhoto");
			lblName.gameObject.SetActive(true);
			lblName.text = rank.name;
			if (rank.uid == StaticInfo.Setting.Uid)
			{
				sprBg.spriteName = "Dixia_huang";
				netArray[GetNetworkState].SetActive(true);
			}
			else
			{
				netArray[network].SetActive(true);
                sprBg.spriteName = "Dixia_lan";
			}
			sprPhoto.spriteName = UITool.GetAvatarString(rank.avatar);
			sprPhoto.gameObject.SetActive(true);
			// Set only after a slot is revealed.
			manager.AddIndex = 1;
		}
	}
	public static int GetNetworkState
	{
		get
		{
			// Maps no connection to 2, a carrier network to 1 and anything else to 0, and the
			// result indexes netArray, which therefore needs at least three entries.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				return 2;
			}
			else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
			{
				return 1;
			}
			return 0;
		}
	}
}
