/// <summary>
/// Something the rival-car AI can ask for a move: HaveAdvise tells whether it has one now, and
/// GiveAdvise returns it. Deputy and AIAssembly implement it.
/// </summary>
public interface Advisor {
    bool HaveAdvise();

    Judgement GiveAdvise();
}
