/*
 * Fills the text parts of the girl panel: description, note, time and both prices. Each setter
 * writes only to its own label, with two exceptions. The description setter also moves
 * ScriptControl.Instance.xian according to the label's new height. The long-term price setter
 * picks the currency sprite from ScriptControl.Instance.ble, so ble has to be assigned before it
 * is called.
 */
using UnityEngine;

/// <summary>
/// 美女界面文字描述
/// </summary>
public class ChangeMeinvShuoming : MonoBehaviour {
	public UILabel meinvshuomingLabel;
	public UILabel zhubeiLabel;
	public UILabel timeLabel;
	public UISprite iconSprite;
	public UILabel threeDayPrice;
	public UILabel allDayPrice;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// 改变女友介绍信息说明文字
	/// </summary>
	/// <param name="str">改变后的文字</param> 
    public void changeStr(string str)
    {
        if (meinvshuomingLabel != null)
        {
            meinvshuomingLabel.text = str;
        }
        // Reads the height after the new text is set: 21 puts xian at y 2, 42 at y -8 and 63 at y
        // -15; any other height leaves it in place.
        switch (meinvshuomingLabel.height)
        {
            case 21:
                ScriptControl.Instance.xian.transform.localPosition = new Vector3(3f, 2f, 0f);
                break;
            case 42:
                ScriptControl.Instance.xian.transform.localPosition = new Vector3(3f, -8f, 0f);
                break;
            case 63:
                ScriptControl.Instance.xian.transform.localPosition = new Vector3(3f, -15f, 0f);
                break;
        }
    }

	/// <summary>
	/// 改变女友备注信息
	/// </summary>
	/// <param name="active">是否激活</param>
	/// <param name="str">备注文字</param>
	public void changeBeiZhu(bool active,string str)
	{
		if(zhubeiLabel != null)
		{
			// active shows or hides the label, but the label receives str either way.
			zhubeiLabel.gameObject.SetActive(active);
			zhubeiLabel.text = str;
		}
	}

	/// <summary>
	/// 改变女友时间
	/// </summary>
	/// <param name="active">是否激活</param>
	/// <param name="str">文字</param>
	public void changeTime(bool active,string str)
	{
		if(timeLabel != null)
		{
			if(active)
			{
				timeLabel.text = str;
			}else
			{
				// An inactive time clears the text rather than hiding the label.
				timeLabel.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// 改变试用三天价格
	/// </summary>
	/// <param name="str"></param>
	public void changeThreeDayPrice(string str)
	{
		if(threeDayPrice != null)
		{
			threeDayPrice.text = str;
		}
	}

	/// <summary>
	/// 改变长期价格
	/// </summary>
	/// <param name="str"></param>
	public void changeAllDayPrice(string str)
	{
		if(allDayPrice != null)
		{
			// Only the exact string "0" counts as free: it shows 免费, shifts the label slightly and
			// hides the currency sprite with alpha 0.
			if (str.Equals ("0")) {
				allDayPrice.transform.localPosition=new Vector3(-19,-11,0);
				allDayPrice.text = "免费";				
				ScriptControl.Instance.curMeiNvGoldSpr.alpha = 0;
			} else {
				allDayPrice.transform.localPosition=new Vector3(-18.8f,-11,0);
				ScriptControl.Instance.curMeiNvGoldSpr.alpha = 1;
				allDayPrice.text = str;
				// isgold picks which of the two currency sprites is shown.
				if (ScriptControl.Instance.ble.isgold) {
					ScriptControl.Instance.curMeiNvGoldSpr.spriteName="icon_jb";
				} else {
					ScriptControl.Instance.curMeiNvGoldSpr.spriteName="icon_zs";
				}
			}
		}
	}

}
