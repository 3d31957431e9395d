/*
 * Asset holding the list of text segments for the text missile obstacles.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FontMissileTextStringData", menuName = "Data/FontMissileTextStringData")]
public class SOData_FontMissileTextString : ScriptableObject
{
    [Header("弹幕飞弹的文本")]
    public string[] sodata_InputTextSegments;
}
