/*
 * Obstacle that, once isHitFly is set by other code, reverses its scroll to move right at its
 * starting speed and jitters vertically. isHitFly is cleared on every enable.
 */
using UnityEngine;

public class Controller_FlyObstacle : BaseConterller_ObjcetMovement
{
    [SerializeField]
    private float flySpeed;//飞行速度

    public bool isHitFly;//是否能飞

    protected override void OnEnable()
    {
        base.OnEnable();
        isHitFly = false;
    }



    protected override void Update()
    {
        base.Update();

        //障碍物飞行了,障碍物速度取反
        if (isHitFly)
        {
            moveSpeed = -moveSpeed_InitialValue;
            HitFlying();
        }
    }

    //开始飞
    private void HitFlying()
    {
        // Range(0, 2) yields 0 or 1, so each frame picks up or down with even odds.
        int _flyRabdom = Random.Range(0, 2);

        switch (_flyRabdom)
        {
            case 0:
                transform.position += new Vector3(0, flySpeed * Time.deltaTime, 0);
                break;
            case 1:
                transform.position += new Vector3(0, -flySpeed * Time.deltaTime, 0);
                break;
        }
    }
}
