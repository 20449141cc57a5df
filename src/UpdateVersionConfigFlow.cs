/*
 * A flow whose DoFlow yields once and then ends.
 */
using System.Collections;

public class UpdateVersionConfigFlow : AFlower
{
	public override IEnumerator DoFlow ()
	{
		yield return 0;
	}
}
