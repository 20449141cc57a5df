// Stand-in for HOTween v1 (Holoville.HOTween): TweenParms, the chained settings of one tween (the
// fields or properties to move and their end values, the ease, the completion callback).
using System.Collections.Generic;

namespace Holoville.HOTween
{
    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
        internal EaseType easeType = HOTween.defEaseType;
        internal TweenDelegate.TweenCallback onComplete;

        /// <summary>Moves the target's field or property named propName to endVal.</summary>
        public TweenParms Prop(string propName, object endVal)
        {
            props.Add(new KeyValuePair<string, object>(propName, endVal));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            this.easeType = easeType;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback function)
        {
            onComplete = function;
            return this;
        }
    }
}
