using TMPro;
using UnityEngine;

/// <summary>
/// Game-over panel: shows the score each time it is shown.
/// </summary>
public class OverPanel : MonoBehaviour
{
    private TextMeshPro text_Score;//分数文本

    private void Awake()
    {
        // UIManager makes the panel's object, so its text comes with the panel
        text_Score = gameObject.AddComponent<TextMeshPro>();
    }

    private void OnEnable()
    {
        text_Score.text = "Game Over\nScore: " + MonoSingleton<GameManager>.GetInstance().score;
    }
}
