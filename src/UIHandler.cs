/// <summary>
/// A screen the scene switcher caches, displays and hides (AUIHandler implements it).
/// </summary>
public interface UIHandler
{
    string name { get; }

    bool displaying { get; }

    void Cache();

    void Uncache();

    void Display(UIHandler previous = null);

    void Undisplay();
}
