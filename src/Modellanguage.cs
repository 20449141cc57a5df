/// <summary>
/// An ID and Text string pair held in public fields, both null until assigned.
/// </summary>
public class Modellanguage
{
	public string ID;
	public string Text;
}
