/*
 * Shows one best friend's name, avatar and star badge, and sets up each reward slot. Refresh
 * redraws every slot after any one of them is claimed.
 */
using UnityEngine;

public class UIZhiYouBar : MonoBehaviour 
{
	public UILabel LabName;
	public UIPlayerIcon PlayerIcon;

	public UIZhiYouReward[] ZhiYouReward;

	private bool preFinish;

	public void Init(BestFriendInfo data)
	{
		this.PlayerIcon.SetIcon(data.avatar);
		this.PlayerIcon.SprStar.gameObject.SetActive(data.startFriend == 1 ? true : false);
		this.LabName.text = data.nickName;

		// A slot is unlocked when all earlier stages are finished. Slot 0 always is, and slot 2
		// needs both isFinshed[0] and isFinshed[1] to equal 1.
		for(int i = 0; i < this.ZhiYouReward.Length; i++)
		{
			if(i == 0)
			{
				preFinish = true;
			}
			else
			{
				for(int j = 1; j <= i; j++)
				{
					if(data.isFinshed[j - 1] != 1)
					{
						preFinish = false;
						break;
					}
					preFinish = true;
				}
			}
			ZhiYouReward[i].Init(data.isClaim[i] == 1 ? true : false, data.isFinshed[i] == 1 ? true : false, preFinish, data.taid, i);
			ZhiYouReward[i].GetSuccessCallback = Refresh;
		}
	}

	private void Refresh()
	{
		for(int i = 0; i < ZhiYouReward.Length; i++)
		{
			ZhiYouReward[i].Refresh();
		}
	}
}
