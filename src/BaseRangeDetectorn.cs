/*
 * Gives a falling 2D object collision handling and movement through box-overlap queries rather
 * than physics callbacks. Each Update first finds colliders in the layer mask around
 * objectPosition. A Ground tag sets onGround, and each hit goes to HandleCustomCollision and to
 * any action registered for its tag in collisionActions. Then the object moves. Derived classes
 * fill collisionActions in InitializeCollisionActions, which runs once in Awake, and they set
 * object_FallSpeed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseRangeDetectorn : MonoBehaviour
{
    [SerializeField] private Vector2 boxSize = new Vector2(1, 1);
    [SerializeField] private Transform objectPosition;
    [SerializeField] private LayerMask detectionLayers;
    protected Dictionary<string, System.Action<Collider2D>> collisionActions = new Dictionary<string, System.Action<Collider2D>>();

    // 公共属性存储物体的下落速度
    [HideInInspector] public float object_FallSpeed;
    protected float offset;
    public bool onGround;

    protected virtual void Awake()
    {
        InitializeCollisionActions();
    }

    protected virtual void OnEnable()
    {
        // Only detection ever sets onGround, and nothing else in this class clears it, so
        // resetting it here lets a re-enabled object fall again.
        onGround = false;
    }

    protected virtual void Update()
    {
        HandlingCollisionDetection();
        DetectingOnGround();
    }

    /// <summary>
    /// 处理碰撞检测
    /// </summary>
    private void HandlingCollisionDetection()
    {
        Collider2D[] hits = Physics2D.OverlapBoxAll(objectPosition.position, boxSize, 0f, detectionLayers);

        foreach (Collider2D hit in hits)
        {
            if (hit.CompareTag("Ground"))
            {
                onGround = true;
            }

            HandleCustomCollision(hit);

            // Tags with no registered action are skipped. A collider is dispatched again every
            // frame it keeps overlapping, so handlers need their own guards against repeats.
            if (collisionActions.ContainsKey(hit.tag))
            {
                collisionActions[hit.tag]?.Invoke(hit);
            }
        }
    }

    /// <summary>
    /// 物体落地后响应
    /// </summary>
    private void DetectingOnGround()
    {
        if (onGround)
        {
            object_FallSpeed = 0;
        }

        // Below y = -5 the object stops moving entirely, including any horizontal drift from
        // offset.
        if (transform.position.y <= -5f)
        {
            object_FallSpeed = 0;
            return;
        }
        // offset defaults to 0 and isn't assigned in this class, so the object drifts sideways
        // only if a derived class sets offset.
        transform.position += new Vector3(offset * Time.deltaTime, -object_FallSpeed * Time.deltaTime, 0);
    }

    /// <summary>
    /// 初始化碰撞函数，在派生类中重写
    /// </summary>
    protected virtual void InitializeCollisionActions() { }

    /// <summary>
    /// 处理自定义碰撞逻辑
    /// </summary>
    /// <param name="collider"></param>
    protected virtual void HandleCustomCollision(Collider2D collider) { }

    // 辅助方法：绘制 OverlapBox 区域
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(objectPosition.position, boxSize);
    }
}
