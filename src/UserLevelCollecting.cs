
/// <summary>
/// Tallies collected gold, diamonds and four kinds of pieces, matching the piece fields on
/// PlayerProfileNet.
/// </summary>
public class UserLevelCollecting 
{
	public int gold { get; set; }

	public int diamond { get; set; }

	public int accPieces { get; set; }

	public int lifePieces { get; set; }

	public int speedPieces { get; set; }

	public int bodyPieces { get; set; }
}
