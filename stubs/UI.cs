// Stand-in for Unity's UI (UnityEngine.UI.Image) and scene management namespace: not the engine,
// only what the game calls. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    // The game imports this namespace; the host loads scenes through UnityEngine.Host.
    public struct Scene { }
}
