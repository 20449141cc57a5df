/*
 * A data holder for one order record, with text fields, an integer status and two long time
 * values.
 */
using System;

public class GenerateOrderInfo
{
    public GenerateOrderInfo() { }

	public String id { get; set; }								
	public String pay_url { get; set; }					
	public String pay_method { get; set; }				
	public String buyer_id { get; set; }					
	public String price { get; set; }							
	public String tag { get; set; }				
	public int status { get; set; }								
	public long create_time { get; set; }					
	public long expire_time { get; set; }	
}
