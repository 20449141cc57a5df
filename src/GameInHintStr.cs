/*
 * Puts one of three fixed hint texts, chosen at random on start, on the label. Integer
 * Random.Range excludes its upper bound 3, so only cases 0 to 2 occur.
 */
using UnityEngine;

public class GameInHintStr : MonoBehaviour 
{
    public UILabel str;

	void Start () 
    {
        int index = Random.Range(0, 3);
        switch (index)
        {
            case 0:
                str.text = "正被攻击";
                break;
            case 1:
                str.text = "快躲开";
                break;
            case 2:
                str.text = "好疼";
                break;
            default:
                break;
        }

	}

	void Update ()
    {
	
	}
}
