/*
 * Groups eleven arrays, one for each type from Bag to Weapon, and each stays null until assigned.
 */
using UnityEngine;

public class NET_EDITDATA {
    public NET_EDITDATA() { }
    
    public Bag[] Bags { get; set; }

    public Car[] Cars { get; set; }
	
	public Card[] Cards { get;set; }
	
	public ChengHao[] ChengHaos { get; set; }
	
	public Girl[] Girls { get; set; }
	
	public Good[] Goods { get; set; }
	
	public Item[] Items { get; set; }
	
	public Level[] Levels { get; set; }
	
	public Npc[] Npcs { get; set; }
	
	public Task[] Tasks { get; set; }
	
	public Weapon[] Weapons { get; set; }

}
