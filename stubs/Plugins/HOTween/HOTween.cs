// Stand-in for HOTween v1 (Holoville.HOTween): the tween engine. HOTween.To starts a tween; a hidden
// "HOTween" GameObject carrying this component advances every tween once a frame (Update, scaled
// time) in the engine's frame loop.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
    public class HOTween : MonoBehaviour
    {
        public static EaseType defEaseType = EaseType.EaseOutQuad;

        static readonly List<Tweener> tweens = new List<Tweener>();
        static HOTween instance;
        static bool initialized;
        static bool isPermanent;

        public static void Init()
        {
            Init(false, true, false);
        }

        /// <summary>permanentInstance keeps the tween engine (and its tweens) across level loads.</summary>
        public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowOverwriteManager)
        {
            if (initialized) return;
            initialized = true;
            isPermanent = permanentInstance;
        }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            if (!initialized) Init();
            if (instance == null)
            {
                GameObject go = new GameObject("HOTween");
                instance = go.AddComponent<HOTween>();
                if (isPermanent) DontDestroyOnLoad(go);
            }
            Tweener tweener = new Tweener(target, duration, parms);
            tweens.Add(tweener);
            return tweener;
        }

        void Update()
        {
            foreach (Tweener tweener in tweens.ToArray())
            {
                if (tweener.Update(Time.deltaTime)) tweens.Remove(tweener);
            }
        }

        void OnDestroy()
        {
            if (this == instance) tweens.Clear();
        }
    }
}
