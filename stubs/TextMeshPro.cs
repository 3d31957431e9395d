// Stand-in for TextMeshPro's 3D text component (TMPro.TextMeshPro): not the package, it keeps the
// text and colour the game gives it; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }
}
