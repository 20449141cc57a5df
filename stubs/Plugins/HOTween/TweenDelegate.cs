// Stand-in for HOTween v1 (Holoville.HOTween): the callback delegates of a tween.
namespace Holoville.HOTween
{
    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}
