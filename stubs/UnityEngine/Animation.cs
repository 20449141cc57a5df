// Stand-in for the Unity engine: animation (plain: holds what is set, animates nothing; no clip is
// ever loaded, so there are no animation states).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationState
    {
        public float speed { get; set; } = 1f;
        public float length { get; set; }
    }

    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        string m_Playing;

        /// <summary>
        /// Always false here, since no state exists for PlayQueued to start; in Unity it is true
        /// while any animation plays.
        /// </summary>
        public bool isPlaying { get { return m_Playing != null; } }
        public AnimationState this[string name] { get { AnimationState s; return m_States.TryGetValue(name, out s) ? s : null; } }

        public bool Play() { return false; }
        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            AnimationState s = this[animation];
            if (s != null) m_Playing = animation;
            return s;
        }
    }

    public enum QueueMode { CompleteOthers = 0 }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
        public float speed { get; set; } = 1f;
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }
        public void SetLayerWeight(int layerIndex, float weight) { m_LayerWeights[layerIndex] = weight; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
    }

    // no controller, so no state: no name matches
    public struct AnimatorStateInfo
    {
        /// <summary>
        /// Settable here, while in Unity normalizedTime and loop are read-only.
        /// </summary>
        public float normalizedTime { get; set; }
        public bool loop { get; set; }
        public bool IsName(string name) { return false; }
    }
}
