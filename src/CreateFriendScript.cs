/*
 * Fills one friend row's icon, gender symbol and name label, and on click passes the row's stored
 * id and name to the GiveFriends singleton.
 */
using UnityEngine;

public class CreateFriendScript : MonoBehaviour {
    public GameObject friendItem;
    public UISprite PlayerIcon;
    public UISprite Gender;
    public UILabel PlayerName;
    public string UID;
    public string UNAME;

    public void CreatingFriend(string icon, int gender, string name)
    {
        PlayerIcon.spriteName = icon;
        // Gender 0 shows the girl symbol; any other value, such as 1, shows the boy symbol.
        Gender.spriteName = gender == 0 ? "girlsym" : "boysym";
        PlayerName.text = name;
    }

    public void CurrentClick()
    {
        // Sends the UID and UNAME fields, which CreatingFriend does not set.
        GiveFriends.Instance.FriendClick(UID, UNAME);
    }


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
