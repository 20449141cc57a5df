// Stand-in for HOTween v1 (Holoville.HOTween): the ease types the scripts use.
namespace Holoville.HOTween
{
    public enum EaseType
    {
        EaseOutQuad,
    }
}
