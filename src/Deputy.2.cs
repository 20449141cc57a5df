/*
 * Base for AI advisors: HaveAdvise tests for advice, then GiveAdvise returns a Judgement.
 */
using UnityEngine;

public abstract class Deputy
{
	public abstract bool HaveAdvise();

	public abstract Judgement GiveAdvise();
}
