// Stand-in for Unity's UI (UnityEngine.UI.Image): not the engine, only what the game calls.
// Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }
}
