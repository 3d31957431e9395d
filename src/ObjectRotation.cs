using UnityEngine;

/// <summary>
/// Turns the object about z.
/// </summary>
public class ObjectRotation : MonoBehaviour
{
    [SerializeField]
    private float rotationSpeed;//每秒旋转的角度

    private void Update()
    {
        transform.Rotate(0, 0, rotationSpeed * Time.deltaTime);
    }
}
