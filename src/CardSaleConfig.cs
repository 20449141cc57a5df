/*
 * Plain data record for one card: id, prefab and file names, description, base property type and
 * sale gold.
 */
using UnityEngine;

public class CardSaleConfig{
	public string id;
	public string PrefabName;
	public string FileName;
	public string desc;
	public string baseProType;
	public int saleGold;
}
