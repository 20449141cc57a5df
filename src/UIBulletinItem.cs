/*
 * One scrolling bulletin item. Awake hides it and Play shows it. Each frame it moves left until it
 * passes the end point set in Init, then it resets to the start and hides, which frees it for the
 * next entry.
 */
using UnityEngine;

public class UIBulletinItem : MonoBehaviour 
{
	public GameObject BtnReward;

	public BoxCollider M_BoxColloder;
	public UILabel LabReward;
	public UILabel LabName;
	private Transform _transform;
	private Vector3 _startPosition;
	private Vector3 _endPosition;

    void Awake()
	{
		_transform = gameObject.transform;
		gameObject.SetActive(false);
	}

	void Update () 
	{
		CheckOnFinish();
        _transform.Translate(-0.3f * Time.deltaTime, 0f, 0f);
	}

	public void Init(string playName,string reward, bool isClick = false)
    {
		LabName.text = playName;
		LabReward.text = string.Format("[u]{0}[/u] ", reward);
		// Half of the name width places the reward button. The start and end x are pushed out by
		// 440 plus the label widths, so the item enters and leaves fully.
		int wid = LabName.width >> 1;
		BtnReward.transform.localPosition = new Vector3(wid + (LabReward.width >> 1) ,0, 0);

		_startPosition = new Vector3(440 + wid, 0, 0);
		_transform.localPosition = _startPosition;
		_endPosition = new Vector3(-440 - wid - LabReward.width, 0 ,0);

		if (isClick)
		{
			M_BoxColloder.enabled = true;
		}
	}

	public void Play()
	{
		gameObject.SetActive(true);
	}

	private void CheckOnFinish()
	{
		if (_transform.localPosition.x < _endPosition.x)
		{
			_transform.localPosition = _startPosition;
            gameObject.SetActive(false);
		}
	}
}
