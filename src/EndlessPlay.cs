/// <summary>
/// Game log of an endurance (endless) run; friend_join is 1 once a friend's car has joined.
/// </summary>
public class EndlessPlay : GameOutput
{
    public int friend_join;
}
