using UnityEngine;

/// <summary>
/// Scene singleton: the live instance, else the one in the scene, else a new object carrying it.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    private static T instance;

    public static T GetInstance()
    {
        // A destroyed instance compares equal to null, so a new scene finds its own
        if (instance == null)
        {
            instance = FindObjectOfType<T>();
        }
        if (instance == null)
        {
            instance = new GameObject(typeof(T).Name).AddComponent<T>();
        }
        return instance;
    }
}
