/*
 * Keeps the scale uniform: every frame x and z are set to the y scale.
 */
using UnityEngine;

public class LevelTypeJinJiCameraController : MonoBehaviour
{
	void Start()
	{
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.y);
	}

	void Update()
	{
		transform.localScale = new Vector3(transform.localScale.y, transform.localScale.y, transform.localScale.y);
	}
}
