/*
 * Public-field holder for isSuccess, uid, a start and end pair, a double score, num, underPlay and
 * secret.
 */
using UnityEngine;

public class SpeddRequest 
{
	public bool isSuccess;
	public string uid;
	
	public int start;
	
	public int end;
	
	public double score;
	
	public int num;
        
	public string underPlay;
	
	public string secret;
	
	public SpeddRequest ()
	{
	}
}
