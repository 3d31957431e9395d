/*
 * Single egg that scrolls like other objects and, once it sees the attract skill active, homes
 * toward the player at beAttractedSpeed until it is re-enabled, even after the skill ends.
 */
using UnityEngine;

public class Controller_SingleEgg : BaseConterller_ObjcetMovement
{
    private Transform player;//玩家对象

    [Header("被吸取的速度")]
    [SerializeField]
    private float beAttractedSpeed;

    private bool isAttracted;//是否被吸取

    protected override void OnEnable()
    {
        base.OnEnable();
        isAttracted = false;
    }



    protected override void Update()
    {
        base.Update();

        player = MonoSingleton<GameManager>.GetInstance().controller_Player.transform;

        //吸取技能触发
        if (MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_Attract)
        {
            isAttracted = true;
        }

        if (isAttracted)
        {
            //获取从当前对象到玩家的方向
            Vector3 Direction = (player.transform.position - transform.position).normalized;

            //更新当前对象的位置
            transform.Translate(Direction * beAttractedSpeed * Time.deltaTime);
        }
    }
}
