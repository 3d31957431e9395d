/*
 * Missile collision handling. A microphone sound-wave bullet spawns the egg prefab from the pool
 * at the missile's position and deactivates the missile; Awake only runs the base setup.
 */
using UnityEngine;

public class RangeDetectorn_Missile : BaseRangeDetectorn
{
    [SerializeField]
    private GameObject egg;

    protected override void Awake()
    {
        base.Awake();
    }
    protected override void InitializeCollisionActions()
    {
        base.InitializeCollisionActions();
        collisionActions.Add("Bullet_MicrophoneSoundWave", HandleCollision_BulletMicrophoneSoundWave);
    }
    void HandleCollision_BulletMicrophoneSoundWave(Collider2D collider)
    {
        ObjectPoolManager.Release(egg, transform.position);
        gameObject.SetActive(false);
    }
}
