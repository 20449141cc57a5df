using UnityEngine;

/// <summary>
/// Row in the boss damage ranking; labels are filled by BossMatchManage.
/// </summary>
public class OtherPlayerItem : MonoBehaviour {

    public UILabel myRank;
    public UILabel myName;
    public UILabel myHurt;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
