/*
 * Exception whose three constructors forward to the matching Exception constructors.
 */
using System;

public class FindingFailException : Exception
{
	public FindingFailException(){
	}

	public FindingFailException(string msg)
		:base(msg)
	{
	}
	
	public FindingFailException(string msg, Exception nestOne)
		:base(msg,nestOne)
	{
	}
}
