/*
 * Exposes one static flag, isSelectCards, which starts false and is shared across scripts.
 */
using UnityEngine;

public class SelectCards : MonoBehaviour {
	public static bool isSelectCards = false;
}
