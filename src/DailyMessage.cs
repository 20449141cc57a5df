/*
 * Daily record: a day number, string arrays of cars, girls and cards, and int arrays of gold, cups
 * and diamonds.
 */
using UnityEngine;

public class DailyMessage 
{

	public string dailymesaageName{get;set;}	
	public string[] dailyPcar{get;set;}	
	public string[] dailyGirl{get;set;}	
	public string[] dailyCard{get;set;}	
	public int dailyDay{get;set;}	
	public int[] dailyGold{get;set;}	
	public int[] dailyCup{get;set;}	
	public int[] dailyDianmond{get;set;}	

}
