/*
 * Collision handling for a barrier, adding two tag handlers to the base class's collisionActions
 * table. A sound-wave bullet spawns the egg prefab from the pool at the barrier's position and
 * deactivates the barrier at once. A basketball sets isHitFly only when the barrier's x is 10 or
 * less, and deactivates the barrier one second later.
 */
using UnityEngine;

public class RangeDetectorn_Barrier : BaseRangeDetectorn
{
    [SerializeField]
    private GameObject egg;
    private ObjectRotation objectRotation;
    private Controller_FlyObstacle controller_FlyObstacle;
    protected override void Awake()
    {
        base.Awake();
        objectRotation = GetComponent<ObjectRotation>(); 
        controller_FlyObstacle = GetComponent<Controller_FlyObstacle>();
    }
    protected override void InitializeCollisionActions()
    {
        base.InitializeCollisionActions();
        collisionActions.Add("Bullet_MicrophoneSoundWave", HandleCollision_BulletMicrophoneSoundWave);
        collisionActions.Add("Bullet_Basketball", HandleCollision_Bullet_Basketball);
    }

    void HandleCollision_BulletMicrophoneSoundWave(Collider2D collider)
    {
        ObjectPoolManager.Release(egg, transform.position);
        gameObject.SetActive(false);
    }
    void HandleCollision_Bullet_Basketball(Collider2D collider)
    {
        if (transform.position.x <= 10)
        {
            controller_FlyObstacle.isHitFly = true;
            // Unity stops this coroutine if the object is deactivated before the second passes.
            StartCoroutine(DelayCancelActivation(1));
        }
      
       
    }
    System.Collections.IEnumerator DelayCancelActivation(float time)
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
