/*
 * Stores the counter behind each title. bossHurtValue is a float here, while the matching
 * PlayerProfileNet field is an int.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml.Schema;

public class TitleSaveValue{
	public int levelValue {get;set;}
	public int useNitrogenValue {get;set;}
	public int useWeaponValue {get;set;}
	public int strengthenCarValue {get;set;}
	public int girllValue {get;set;}
	public int pileUpValue {get;set;}
	public float bossHurtValue {get;set;}
	public int cardValue {get;set;}
	public int overtakeValue {get;set;}
	public int gemValue {get;set;}
	public int firstPassValue {get;set;}
}
