/*
 * Each frame, eases the stamina bar's fill toward StrengValue / maxStrengthValue at a rate set by
 * decreaseBuffer. With a buffer of 5 at 60 fps, each frame closes about 8% of the remaining gap.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStrengthValue : MonoBehaviour
{
    [SerializeField]
    private Image icon_StrengthValue;
    private float currentStrengthValue;
    [SerializeField]
    private float maxStrengthValue;
    [SerializeField]
    private float decreaseBuffer;

    void Start()
    {
        
    }
    void Update()
    {
        currentStrengthValue = MonoSingleton<GameManager>.GetInstance().controller_Player.playerStats.StrengValue;
        icon_StrengthValue.fillAmount = Mathf.Lerp(icon_StrengthValue.fillAmount, currentStrengthValue / maxStrengthValue, decreaseBuffer * Time.deltaTime);
    }
}
