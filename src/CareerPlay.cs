/// <summary>
/// Game log of a career (and lone boss) level; result is 1 for a pass, 0 for a fail.
/// </summary>
public class CareerPlay : GameOutput
{
    public string secret;
    public int custom_id;
    public int custom_star;
    public int result;
}
