/*
 * On each enable, picks a random colour and a random string from the ScriptableObject and spawns
 * one TextMeshPro child per character in a row. On disable, all children are destroyed, so the
 * next enable builds a fresh string.
 */
using UnityEngine;

public class TextGenerator : MonoBehaviour
{
    [SerializeField]
    private GameObject singleFontPrefab;

    [SerializeField]
    private float fontSpacing;

    [SerializeField]
    private SOData_FontMissileTextString sodata_FontMissileText;

 
    [SerializeField]
    private Color[] fontMissileColors;

    private Color fontMissileColor_Show;

    void OnEnable()
    {
        // Integer Random.Range excludes the upper bound, so every index can be picked; an empty
        // colour array would throw.
        fontMissileColor_Show = fontMissileColors[Random.Range(0, fontMissileColors.Length)];
        GenerateTextObjects();
    }

    void OnDisable()
    {
        DestroyAllChildren();
    }

    void GenerateTextObjects()
    {
        string curStr = sodata_FontMissileText.sodata_InputTextSegments[Random.Range(0, sodata_FontMissileText.sodata_InputTextSegments.Length)];
        for (int i = 0; i < curStr.Length; i++)
        {
            GameObject singleCharacter = Instantiate(singleFontPrefab, transform);
            var tempText = singleCharacter.GetComponent<TMPro.TextMeshPro>();
            tempText.text = curStr[i].ToString();
            tempText.color = fontMissileColor_Show;
            // Positions are in world space from this object's position. With fontSpacing 0.5, the
            // third character sits 1 unit to the right.
            singleCharacter.transform.position = new Vector3(transform.position.x + i * fontSpacing, transform.position.y, 0);
        }
    }

    void DestroyAllChildren()
    {
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
    }
}
