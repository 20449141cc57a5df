// Stand-in for SmoothMoves (2D bone animation for Unity): BoneAnimation, plain like the engine's
// animation: it plays through the engine Animation component on its GameObject, which holds the
// clips and whether one is playing.
using UnityEngine;

namespace SmoothMoves
{
    [RequireComponent(typeof(Animation))]
    public class BoneAnimation : MonoBehaviour
    {
        Animation Clips
        {
            get { return GetComponent<Animation>(); }
        }

        public bool isPlaying
        {
            get { return Clips.isPlaying; }
        }

        public bool Play()
        {
            return Clips.Play();
        }

        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            return Clips.PlayQueued(animation, queue);
        }
    }
}
