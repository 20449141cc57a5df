/*
 * Composes one EverydayLoginBaseConfig with lists of EverydayLoginAwardConfig and
 * EverydayAccumulativeConfig. A list that is never assigned stays null rather than empty.
 */
using System.Collections.Generic;

public class EverydayLoginConfig
{
	public EverydayLoginConfig ()
	{
	}
	
	public EverydayLoginBaseConfig EverydayLoginBase{
		get;
		set;
	}
	
	public List<EverydayLoginAwardConfig> continuousLoginAward {
		get;
		set;
	}
	
	public List<EverydayAccumulativeConfig> accumulateLoginAward {
		get;
		set;
	}
}
