/*
 * Rebuilds the heart row every frame from the player's Hp in GameManager. It destroys the old
 * children of heartsContainer, then instantiates one heartPrefab per hit point.
 */
using UnityEngine;

public class PlayerHpIconManager : MonoBehaviour
{
    [SerializeField]
    private GameObject heartPrefab;

    [SerializeField]
    private Transform heartsContainer;

    [SerializeField]
    private float spacing = 10f;

    private void Update()
    {
        UpdateHearts(MonoSingleton<GameManager>.GetInstance().controller_Player.playerStats.Hp);
    }

    private void UpdateHearts(int health)
    {
        foreach (Transform child in heartsContainer)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < health; i++)
        {
            GameObject heartVes = Instantiate(heartPrefab, heartsContainer);
            // Hp 3 with spacing 10 puts hearts at local x 0, 10 and 20; Hp at or below 0 gives
            // none.
            heartVes.transform.localPosition = new Vector3(i * spacing, 0, 0);
        }
    }
}
