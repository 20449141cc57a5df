/*
 * Plays a reveal sequence over a list of gift IDs. Init resets the state and shows the first gift.
 * Two seconds later CloseEff hides the effect and then either shows the next gift or, after the
 * last one, sets IsEnd and hides the view. Update keeps the particle renderers one render queue
 * below the reward icon.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShowSpecialView : MonoBehaviour 
{
	public GameObject EffObj;
	public UICommonReward RewardObj;
	[HideInInspector]
	public bool IsEnd;

	private List<string> _giftIDList;
	private GiftHandler _giftHandler;
	private int _index;
    ParticleSystemRenderer[] Renderers;
    ParticleSystem[] Particles;
	
	void Awake()
	{
		if (EffObj == null)
		{
			EffObj = UITool.CreatGameObjectAssetBundle("E_UI2_DB_01",gameObject,
				new Vector3(300,300,300),new Vector3(0, 0, 200));
		}
	}

    void Start() {
        Renderers = EffObj.GetComponentsInChildren<ParticleSystemRenderer>();
       
    }
	
	void Update()
	{
        // drawCall is null until the icon is drawn, so nothing changes until then. For example,
        // queue 3001 puts the particles at 3000, drawn before the icon.
        if (RewardObj.SprIcon.drawCall != null) {
            int depth = RewardObj.SprIcon.drawCall.renderQueue;
            for (int i = 0; i < Renderers.Length; i++)
            {
                Renderers[i].material.renderQueue = depth-1;
            }
        }
	}
	
	public void Init(List<string> giftIDList)
	{
		gameObject.SetActive(true);
        if (_giftHandler == null) {
            _giftHandler = new GiftHandler();
        }
		IsEnd = false;
		// PlayEff reads index 0 at once, so the list needs at least one ID.
		_giftIDList = giftIDList;
		_index = 0;
		PlayEff();
	}

	private void PlayEff()
	{
        _giftHandler.Init(_giftIDList[_index]);
		RewardObj.SetInfo(_giftHandler.GetGift().BigType, _giftHandler.GetGift().PropIConName, _giftHandler.GetGift().PropName);
		_index++;
		EffObj.SetActive(true);
		// CloseEff is invoked by name, so renaming it breaks the sequence.
		Invoke("CloseEff", 2);
	}

	private void CloseEff()
	{
		EffObj.SetActive(false);
		if (_index >= _giftIDList.Count)
		{
			IsEnd = true;
			gameObject.SetActive(false); 
		}
		else
		{
			PlayEff();
		}
	}
}
