/*
 * Component with empty Start and Update hooks; it holds no state and does nothing.
 */
using UnityEngine;

public class GameInfoUIBar : MonoBehaviour 
{
	void Start () 
    {
	
	}

	void Update ()
    {
	
	}
}
