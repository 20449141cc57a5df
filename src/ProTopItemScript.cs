/*
 * Fills one ranking row's number, name and score labels from strings.
 */
using UnityEngine;

public class ProTopItemScript : MonoBehaviour {
	public UILabel No, Name, Score;

	public void SetTopMessage(string no, string name, string score){
		No.text = no;
		Name.text = name;
		Score.text = score;
	}


}
