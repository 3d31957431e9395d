// Stand-in for the Spine runtime's SkeletonAnimation (Spine.Unity): not the runtime, it keeps the
// animation settings the game gives it; nothing is animated or drawn.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName;
        public bool loop;
        public float timeScale = 1f;
    }
}
