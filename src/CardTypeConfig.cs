/*
 * Plain data record for one card extra type: type key, probability, index and display name.
 */
using UnityEngine;

public class CardTypeConfig{
	public string type;
	public double probability;
	public int index;
	public string name;
}
