/*
 * Sound-wave projectile that flies right at 5 units per second and grows in X and Y from a 0.5
 * scale for time_LargenDuration seconds, then deactivates itself. Growth rate and duration come
 * from the player's PlayerSkills, and growth is doubled while the CTRL skill is active.
 */
using UnityEngine;

public class Controller_Item_MicrophoneSoundWave : MonoBehaviour
{
    //获取玩家的引用
    private Controller_Player controller_Player;//玩家对象

    private float currentTime_Largen;//当前放大的时间

    private void OnEnable()
    {
        //重置对象的大小为0.5f
        transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        //时间清零
        currentTime_Largen = 0f;
    }

    private void Start()
    {
        // Cached once in Start; a re-enabled wave keeps this reference.
        controller_Player = MonoSingleton<GameManager>.GetInstance().controller_Player;
    }

    private void Update()
    {
        Movement();
        LargenObject();
    }

    //移动
    private void Movement()
    {
        transform.position += new Vector3(5f * Time.deltaTime, 0, 0);
    }

    //放大对象
    private void LargenObject()
    {
        currentTime_Largen += Time.deltaTime;

        if (currentTime_Largen < controller_Player.playerSkills.time_LargenDuration)
        {
            //初始状态下 - 没有激活大招
            if(!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL)
            {
                float lagenValue = controller_Player.playerSkills.lagenSpeed * Time.deltaTime;

                //放大对象包括 - (X轴，Y轴)
                transform.localScale += new Vector3(lagenValue, lagenValue, 0);
            }

            //触发大招
            if (MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL)
            {
                float lagenValue = controller_Player.playerSkills.lagenSpeed * 2 * Time.deltaTime;

                //放大对象包括 - (X轴，Y轴)
                transform.localScale += new Vector3(lagenValue, lagenValue, 0);
            }
        }

        // Example: lagenSpeed 1 over 1 second ends near scale 1.5; under CTRL, where the duration
        // becomes 1.5 and growth doubles, it ends near 0.5 + 2 × 1.5 = 3.5.
        if (currentTime_Largen >= controller_Player.playerSkills.time_LargenDuration)
        {
            gameObject.SetActive(false);
            currentTime_Largen = 0f;
        }
    }
}
