/*
 * Falling egg. Each enable sets the base fall speed to egg_FallSpeed and picks a random offset in
 * [-egg_FallOffset, egg_FallOffset]. Touching Ground hides the egg and spawns the vfx from the
 * pool where it landed.
 */
using UnityEngine;

public class RangeDetectorn_Egg : BaseRangeDetectorn
{
    [SerializeField]
    private GameObject vfx;

    [SerializeField]
    private float egg_FallSpeed;

    [SerializeField]
    private float egg_FallOffset;
    private float passedOffest;

    protected override void OnEnable()
    {
        base.OnEnable();
        object_FallSpeed = egg_FallSpeed;

        passedOffest = Random.Range(-egg_FallOffset, egg_FallOffset);
        offset = passedOffest;
     }
    protected override void InitializeCollisionActions()
    {
        base.InitializeCollisionActions();
        collisionActions.Add("Ground", HandleCollision_Ground);
    }
    void HandleCollision_Ground(Collider2D collider)
    {
        gameObject.SetActive(false);
        ObjectPoolManager.Release(vfx, transform.position );
    }
}
