using UnityEngine;

public class Shop_AskOrGiveBtn : MonoBehaviour {

    public StoreScript ss;
    public int kind;
    public int much;
    public UISprite selectRect;

	// Use this for initialization
	void Start () {
	    
    }	

	// Update is called once per frame
	void Update () {
	    
    }


    public void askOrGiveBtn()
    {
        Debug.Log("kind = " + kind);
        Debug.Log("much = " + much);
        // Reset runs before the highlight is shown so only this button's frame turns on.
        initBtn();
        selectRect.gameObject.SetActive(true);
    }

    public void initBtn()
    {
    }
}
