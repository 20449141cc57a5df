/*
 * Public-field holder with a uid, a start and end pair of ints, a double score, taid, a success
 * flag and the strings arenaPlay and secret.
 */
using UnityEngine;

public class ArenaRequest 
{
    public string uid;
    public int start;
    public int end;
    public double score;
    public string taid;
    
    public bool success;
    
    public string arenaPlay;
    
    public string secret;
    
    public ArenaRequest ()
	{
	}
}
