/*
 * Destroys its game object once timer, counted down by frame time each Update, drops below zero.
 */
using UnityEngine;

public class Destruction : MonoBehaviour
{
	/// <summary>
	/// The timer.销毁自动计时器
	/// </summary>
	public float timer = 5f;
	void Start ()
	{

	}
	
	void Update ()
	{
		timer -= Time.deltaTime;
		if (timer < 0){
			Destroy(gameObject);
		}
	}
}
