/*
 * Base for scrolling objects: each frame it slides the object left by its own speed times
 * GameManager's global speed, further multiplied by the sprint factor while the basketball skill
 * is active, and deactivates it once it has passed x = -35. Subclasses override Awake, OnEnable
 * and Update and must call the base versions to keep this behaviour.
 */
using UnityEngine;

public class BaseConterller_ObjcetMovement : MonoBehaviour
{
    [Header("移动速度")]
    [SerializeField]
    protected float moveSpeed;//移动速度
    protected float moveSpeed_InitialValue;//移动速度初始值

    //取消激活的位置标签
    private GameObject ObjectCancelActivationPosition;

    protected virtual void Awake()
    {
        //获取取消激活的位置
        ObjectCancelActivationPosition = GameObject.FindWithTag("ObjectCancelActivationPosition");
    }

    /// <summary>
    /// Saved again on every enable, so an object that is re-enabled records the speed it starts
    /// that run with; subclasses read it as their reference speed.
    /// </summary>
    protected virtual void OnEnable() 
    {
        //获取移动速度的初始值
        moveSpeed_InitialValue = moveSpeed;
    }



    protected virtual void Update()
    {
        //移动
        ObjectMovement();

        //取消激活
        ObjectCancelActivation();
    }

    //移动方法
    private void ObjectMovement()
    {
        //初始状态
        if (!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_BasketBallSkill)//初始状态
        {
            transform.position += new Vector3(-moveSpeed * MonoSingleton<GameManager>.GetInstance().speed_GlobalSpeed * Time.deltaTime, 0, 0);
        }

        //触发了篮球技能
        if (MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_BasketBallSkill)
        {
            transform.position += new Vector3(-moveSpeed * MonoSingleton<GameManager>.GetInstance().speed_GlobalSpeed * MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.speed_Sprint * Time.deltaTime, 0, 0);
        }
    }

    //取消激活方法
    private void ObjectCancelActivation()
    {
        if (transform.position.x <= -35)
        {
            gameObject.SetActive(false);
        }
    }
}
