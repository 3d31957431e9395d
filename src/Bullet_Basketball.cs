/*
 * Basketball projectile that starts at a random spin angle each time it is enabled, flies right at
 * speed units per second and turns by rotationSpeed degrees every physics step.
 */
using UnityEngine;

public class Bullet_Basketball : MonoBehaviour
{
    float maxRotation = 360f;//最大旋转限制
    float minRotation = 0f;//最小旋转限制

    [SerializeField]
    private float speed;
    [SerializeField]
    private float rotationSpeed;

    private float baseRotationSpeed;//基础旋转速度



    private void OnEnable()
    {
        baseRotationSpeed = rotationSpeed;
        float randRotation = Random.Range(minRotation, maxRotation);
        transform.Rotate(0, 0, randRotation);
    }

    private void Update()
    {
        transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
    }

    private void FixedUpdate()
    {
        transform.Rotate(0, 0, rotationSpeed);
    }
}
