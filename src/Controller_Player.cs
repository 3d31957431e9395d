/*
 * Player controller that bundles five serializable helpers: stats, flight, shooting, skills and
 * audio. Other code raises the public isTriggerSkill_* and letter flags; each frame Update
 * advances the skills in a fixed order, plays the matching sound once per activation, then updates
 * invincibility. Skills count their own durations and, on expiry, clear both their trigger flag
 * and PlayerAudio's played latch so the next activation sounds again. The CTRL skill, armed by
 * collecting C, T, R and L, overrides the other skills' durations and works through the
 * string-keyed TimerManager and BoolManager entries registered in Start.
 */
using Spine.Unity;
using UnityEngine;

public class Controller_Player : MonoBehaviour
{
    [SerializeField]
    private GameObject kun;//预制体

    public RangeDetectorn_Player raycastDetection_Player;//检测器

    public SkeletonAnimation ani_kun;//Kun动画对象

    public PlayerStats playerStats;

    public PlayerFlight playerFlight;

    public PlayerShooting playerShooting;

    public PlayerSkills playerSkills;

    public PlayerAudio playerAudio;



    private void Awake()
    {
        //获取组件
        raycastDetection_Player = GetComponent<RangeDetectorn_Player>();
    }

    private void Start()
    {
        //初始化变量
        playerSkills.RegisterTimer_PlayerSkills();
        playerSkills.RegisterBool_PlayerSkills();
        playerSkills.InitializeVariable();
    }

    private void Update()
    {
        //吸取技能
        playerSkills.Skill_AttractObject(playerAudio);

        //篮球冲刺
        playerSkills.Skill_BasketballSprint(playerAudio,transform);

        //麦克风音波
        playerSkills.Skill_MicrophoneSoundWave(transform);

        //大招CTRL
        playerSkills.Skill_CTRL(kun, playerAudio,transform);

        //技能音效
        playerAudio.PlaySFX(playerSkills);

        //血量控制器
        playerStats.HandlingInvincibleTime();
    }
}




//玩家的音频
[System.Serializable]
public class PlayerAudio
{

    [SerializeField]
    private AudioData sfx_Attract;//吸取技能的SFX
    /// <summary>
    /// Latch: true once the sound for the current activation has played; the matching skill method
    /// clears it when the skill ends.
    /// </summary>
    public bool playSFX_Attract = false;//播放吸取技能的SFX

    [SerializeField]
    private AudioData sfx_SkillBasket;//篮球技能的SFX
    public bool playSFX_SkillBasket = false;//播放篮球技能的SFX

    [SerializeField]
    private AudioData sfx_SkillCTRL;//CTRL技能的BGM
    public bool playSFX_SkillCTRL = false;//播放CTRL技能的BGM


    //射击SFX
    [SerializeField]
    private AudioData sfx_shoot;

    //播放技能的SFX或者BGM的方法
    public void PlaySFX(PlayerSkills playerSkills)
    {
        //播放吸取技能的SFX
        if (playerSkills.isTriggerSkill_Attract && !playSFX_Attract)
        {
            // Reached only while the skill is on and the latch is still off, so one activation
            // plays one sound.
            AudioManager.Instance.PlayRandomSFX(sfx_Attract);
            playSFX_Attract = true;
        }

        //播放篮球技能的SFX
        if (playerSkills.isTriggerSkill_BasketBallSkill && !playSFX_SkillBasket)
        {
            AudioManager.Instance.PlayRandomSFX(sfx_SkillBasket);
            playSFX_SkillBasket = true;
        }

        //播放CTRL技能的SFX
        if (playerSkills.isTriggerSkill_CTRL && !playSFX_SkillCTRL)
        {
            AudioManager.Instance.PlayRandomSFX(sfx_SkillCTRL);
            playSFX_SkillCTRL = true;
        }
    }
}




//玩家的飞行
[System.Serializable]
public class PlayerFlight
{
    [SerializeField]
    private float speed;//速度
    [SerializeField]
    private float maximumHeight;//最高高度

    //正常飞行被调用的方法
    public void Fly_Normal(Transform transform)
    {
        // Height is tested before moving, so the player can end up to one frame's step above
        // maximumHeight; Translate moves along the local Y axis.
        if (transform.position.y <= maximumHeight)
        {
            transform.Translate(0, speed * Time.deltaTime, 0);
        }
    }
}




//玩家的射击
[System.Serializable]
public class PlayerShooting
{
    private float shootingTime;//射击的计时器
    [SerializeField]
    private float shootingCD;//射击的冷却时间
    [SerializeField]
    private int shootingEggCount;//射击的次数
    [SerializeField]
    private Transform spawnPosition_Bullet;//生成子弹的位置

    [SerializeField]
    private GameObject object_Egg;//鸡蛋对象

    [SerializeField]
    private AudioData sfx_shoot;//射击的SFX
    
    
    //射击方法
    public void ShootBullet(PlayerStats playerStats)
    {
        // Time accumulates across calls, so the caller must invoke this every frame that shooting
        // should continue; a volley fires once it reaches shootingCD.
        shootingTime += Time.deltaTime;

        if (shootingTime >= shootingCD)
        {
            for (int i = 0; i < shootingEggCount; i++)
            {
                ObjectPoolManager.Release(object_Egg, spawnPosition_Bullet.position);

                AudioManager.Instance.PlayRandomSFX(sfx_shoot);
                shootingTime = 0;//计时器清零
            }

            // One volley costs 1.2 stamina through the clamped setter: with CD 0.5 and
            // shootingEggCount 2, each half second releases two eggs with two shot sounds and
            // stamina drops by 1.2, stopping at minStrengValue.
            playerStats.StrengValue -= 1.2f;
        }
    }
}




//玩家技能
[System.Serializable]
public class PlayerSkills
{
    //吸取技能
    [Header("吸取金币")]
    [SerializeField]
    private float skillDuration_Attract;//吸取技能的持续时间（秒）
    private float currentskillDuration_Attract;//技能的计时器
    /// <summary>
    /// The base* copies hold the inspector durations so Skill_CTRL can restore them after
    /// overriding the working values.
    /// </summary>
    private float baseskillDuration_Attract;//技能的持续时间的备份变量
    public bool isTriggerSkill_Attract = false;//是否可以吸取金币


    //麦克风音波
    [Header("麦克风音波")]
    [SerializeField]
    private float skillDuration_MicrophoneSoundWave;//麦克风音波的持续时间（秒）
    private float currentskillDuration_MicrophoneSoundWave;//技能的计时器
    private float baseskillDuration_MicrophoneSoundWave;//技能的持续时间的备份变量
    public bool isTriggerSkill_SpawnMicrophoneSoundWave = false;//是否可以复制麦克风音波

    /// <summary>
    /// Read by each sound-wave projectile as its growth time; Skill_CTRL raises it to 1.5 during
    /// CTRL and restores it afterwards.
    /// </summary>
    public float time_LargenDuration;//放大的持续时间
    private float basetime_LargenDuration;//放大持续时间的备份变量
    public float lagenSpeed;//对象放大速度

    [SerializeField]
    private float skillDuration_MicrophoneSoundWave_Small;
    [SerializeField]
    private AudioData sfx_SpawnMicrophoneSoundWave;//麦克风SFX
    private float currentSkillDuration_MicrophoneSoundWave_Small;
    [SerializeField]
    private GameObject prefab_MicrophoneSoundWave_Font;//正常状态下的麦克风音波
    [SerializeField]
    private GameObject prefab_MicrophoneSoundWave;//小麦克风音波

    //篮球冲刺
    [Space(10)]
    [Header("篮球冲刺")]
    [SerializeField]
    private float skillDuration_BasketballSprint;//加速的持续时间（秒）
    private float currentskillDuration_BasketballSprint;//技能的计时器
    private float baseskillDuration_BasketballSprint;//技能的持续时间的备份变量
    public bool isTriggerSkill_BasketBallSkill = false;//是否可以加速

    //射击篮球
    [SerializeField]
    private float skill_ShootBasketballCD;//射击篮球的CD
    private float currentskillDuration_ShootBasketballTime;//技能的计时器
    /// <summary>
    /// Multiplier applied by moving objects, backgrounds and the text missile while
    /// isTriggerSkill_BasketBallSkill is true.
    /// </summary>
    public float speed_Sprint;//篮球冲刺的倍数
    //子弹
    [SerializeField]
    private GameObject bullet_Basketball;//有一个子弹预制体，子弹就是篮球自己
    //CTRL
    [Header("大招")]
    [SerializeField]
    private float SkillDuration_CTRL;//大招的持续时间
    /// <summary>
    /// All four letter flags must be true for Skill_CTRL to act; they are cleared when CTRL ends.
    /// </summary>
    public bool GetEnhanced_C = false;//是否吃到C
    public bool GetEnhanced_T = false;//是否吃到T
    public bool GetEnhanced_R = false;//是否吃到R
    public bool GetEnhanced_L = false;//是否吃到L
    public bool isTriggerSkill_CTRL = false;//大招是否激活
    public bool ExitSkill_CTRL = false;//是否退出大招模式
    public bool onSkillTime_CTRL = false;//大招的持续时间是否已经启用了
    public Animator background_Skill;//背景动画

    public GameObject chestShot_intDoor;//胸射 - 内门B1
    public GameObject chestShot_outDoor;//胸射 - 外门B2



    //向计时器注册计时器
    public void RegisterTimer_PlayerSkills()
    {
        // Keys are plain strings shared with StartTimer and GetRemainingTime in Skill_CTRL, so a
        // name change must be made in both places.
        MonoSingleton<TimerManager>.GetInstance().RegisterTimer("SkillDuration_Attract", skillDuration_Attract);
        MonoSingleton<TimerManager>.GetInstance().RegisterTimer("SkillDuration_BasketballSprint", skillDuration_BasketballSprint);
        MonoSingleton<TimerManager>.GetInstance().RegisterTimer("SkillDuration_MicrophoneSoundWave", skillDuration_BasketballSprint);
        MonoSingleton<TimerManager>.GetInstance().RegisterTimer("SkillDuration_CTRL", SkillDuration_CTRL);
    }

    //向布尔管理器注册布尔
    public void RegisterBool_PlayerSkills()
    {
        // The IsSkillCountdown_* bools are shared state: the sound-wave skill gates its repeated
        // spawning on its bool, and CTRL uses its own bool to start its timer only once.
        MonoSingleton<BoolManager>.GetInstance().RegisterBool("IsSkillCountdown_Attract");
        MonoSingleton<BoolManager>.GetInstance().RegisterBool("IsSkillCountdown_BasketballSprint");
        MonoSingleton<BoolManager>.GetInstance().RegisterBool("IsSkillCountdown_MicrophoneSoundWave");
        MonoSingleton<BoolManager>.GetInstance().RegisterBool("IsSkillCountdown_CTRL");
    }

    //初始化定义的一些变量的初始化
    public void InitializeVariable()
    {
        // Must run before CTRL first triggers, otherwise the restore at the end of CTRL would copy
        // default zeros back.
        baseskillDuration_Attract = skillDuration_Attract;
        baseskillDuration_MicrophoneSoundWave = skillDuration_MicrophoneSoundWave;
        basetime_LargenDuration = time_LargenDuration;
        baseskillDuration_BasketballSprint = skillDuration_BasketballSprint;
    }



    //吸取金币被调用的方法
    public void Skill_AttractObject(PlayerAudio playerAudio)
    {
        //启动吸取技能的计时器
        if (isTriggerSkill_Attract)
        {
            // Example: with skillDuration_Attract 5, the flag stays on for about five seconds,
            // then it, the timer and the sound latch are all reset.
            currentskillDuration_Attract += Time.deltaTime;

            if (currentskillDuration_Attract >= skillDuration_Attract)
            {
                //吸取技能
                isTriggerSkill_Attract = false;
                playerAudio.playSFX_Attract = false;

                //计时器清零
                currentskillDuration_Attract = 0f;
            }
        }
    }

    //激发复制麦克风音波将会被调用的方法
    public void Skill_MicrophoneSoundWave(Transform transform)
    {
        //只是在开启Q技能的时候调动，别的不调用
        if (isTriggerSkill_SpawnMicrophoneSoundWave)
        {
            //在非CTRL技能下，激活技能之后调用一次
            if(!isTriggerSkill_CTRL)
            {
                // Outside CTRL the skill is a single burst: one large wave at the player's
                // position plus its sound, after which the trigger flag is cleared below.
                ObjectPoolManager.Release(prefab_MicrophoneSoundWave_Font, transform.position);
                AudioManager.Instance.PlayRandomSFX(sfx_SpawnMicrophoneSoundWave);
            }

            //在非CTRL技能下，激活技能之后就改为假
            isTriggerSkill_SpawnMicrophoneSoundWave = false;

            //在激活CTRL技能后，标记为真
            if (isTriggerSkill_CTRL)
            {
                // Under CTRL no large wave spawns; instead the countdown bool is turned on, which
                // starts the repeated small-wave spawning below.
                MonoSingleton<BoolManager>.GetInstance().SetBool("IsSkillCountdown_MicrophoneSoundWave", isTriggerSkill_CTRL);
            }
        }

        //激活了持续时间后，让生成麦克风音波的计时器启动
        if (MonoSingleton<BoolManager>.GetInstance().GetBool("IsSkillCountdown_MicrophoneSoundWave"))
        {
            currentskillDuration_MicrophoneSoundWave += Time.deltaTime;

            // Example: with a small interval of 0.2 and a countdown of 10 seconds, about fifty
            // small waves spawn.
            currentSkillDuration_MicrophoneSoundWave_Small += Time.deltaTime;
            if (currentSkillDuration_MicrophoneSoundWave_Small >= skillDuration_MicrophoneSoundWave_Small)
            {
                ObjectPoolManager.Release(prefab_MicrophoneSoundWave, transform.position);
                currentSkillDuration_MicrophoneSoundWave_Small = 0f;
            }
        }

        //持续时间已经到了，计时器清零，变量取反
        if (currentskillDuration_MicrophoneSoundWave >= skillDuration_MicrophoneSoundWave)
        {
            // Checked every frame, but the timer only grows while the countdown bool is on, so
            // this runs once per countdown.
            currentskillDuration_MicrophoneSoundWave = 0f;
            MonoSingleton<BoolManager>.GetInstance().SetBool("IsSkillCountdown_MicrophoneSoundWave", false);
        }
    }

    //篮球冲刺被调用的方法
    public void Skill_BasketballSprint(PlayerAudio playerAudio, Transform transform)
    {
        //启动加速技能的计时器
        if (isTriggerSkill_BasketBallSkill)
        {
            currentskillDuration_BasketballSprint += Time.deltaTime;

            //未获取CTRL，则定时射击篮球
            if (!isTriggerSkill_CTRL)
            {
                // Under CTRL the shot timer is frozen, so timed basketball shots only happen
                // during an ordinary sprint.
                currentskillDuration_ShootBasketballTime += Time.deltaTime;
            }

            //射击篮球
            if (currentskillDuration_ShootBasketballTime >= skill_ShootBasketballCD)
            {
                // Example: with a CD of 0.5 and a 3 second sprint, about six basketballs fire.
                ObjectPoolManager.Release(bullet_Basketball, transform.position);
                currentskillDuration_ShootBasketballTime = 0f;
            }

            //Shift技能(终止技能)
            if (currentskillDuration_BasketballSprint >= skillDuration_BasketballSprint)
            {
                //终止Shift技能
                isTriggerSkill_BasketBallSkill = false;
                // Clearing the latch lets the next sprint play its sound again.
                playerAudio.playSFX_SkillBasket = false;

                //计时器清零
                currentskillDuration_BasketballSprint = 0;
            }
        }
    }

    //CTRL技能(大招)将会被调用的方法
    public void Skill_CTRL(GameObject kun, PlayerAudio playerAudio, Transform transform)
    {
        //如果四个条件都满足，则启动大招
        if (GetEnhanced_C && GetEnhanced_T && GetEnhanced_R && GetEnhanced_L)
        {
            //大招启动
            isTriggerSkill_CTRL = true;

            //属性更改
            time_LargenDuration = 1.5f;
            // While all letters are held, these overrides are reapplied every frame, so every
            // skill lasts SkillDuration_CTRL; with 10 seconds, attract, sprint and the sound-wave
            // countdown all run for 10 seconds.
            skillDuration_Attract = SkillDuration_CTRL;
            skillDuration_MicrophoneSoundWave = SkillDuration_CTRL;
            skillDuration_BasketballSprint = SkillDuration_CTRL;

            //玩家位置固定，隐藏kun
            transform.position = new Vector3(-5f, 0f, 0f);
            kun.gameObject.SetActive(false);

            //如果触发了大招效果
            if (isTriggerSkill_CTRL && !MonoSingleton<BoolManager>.GetInstance().GetBool("IsSkillCountdown_CTRL"))
            {
                //如果触发技能，让大招的持续时间启用
                MonoSingleton<TimerManager>.GetInstance().StartTimer("SkillDuration_CTRL");

                //将瞬间组建好的技能给触发
                isTriggerSkill_SpawnMicrophoneSoundWave = true;
                isTriggerSkill_BasketBallSkill = true;
                isTriggerSkill_Attract = true;

                //将所有的技能持续时间全部打开
                MonoSingleton<BoolManager>.GetInstance().SetBool("IsSkillCountdown_CTRL", isTriggerSkill_CTRL);
                // Both countdown bools go on together; IsSkillCountdown_CTRL being true keeps this
                // block from running again, so the timer is started and the skills raised only
                // once per CTRL.
                MonoSingleton<BoolManager>.GetInstance().SetBool("IsSkillCountdown_MicrophoneSoundWave", isTriggerSkill_CTRL);
            }

            //大招模式已经结束
            if (MonoSingleton<TimerManager>.GetInstance().GetRemainingTime("SkillDuration_CTRL") <= 0f)
            {
                //属性恢复
                GetEnhanced_C = false;
                GetEnhanced_T = false;
                GetEnhanced_R = false;
                GetEnhanced_L = false;
                playerAudio.playSFX_SkillCTRL = false;
                kun.gameObject.SetActive(true);
                time_LargenDuration = basetime_LargenDuration;
                skillDuration_Attract = baseskillDuration_Attract;
                skillDuration_MicrophoneSoundWave = baseskillDuration_MicrophoneSoundWave;
                skillDuration_BasketballSprint = baseskillDuration_BasketballSprint;

                #region 组建关闭，将组建关闭的权力转移给单个kun的子技能

                //大招模式的激活状态
                isTriggerSkill_CTRL = false;

                isTriggerSkill_SpawnMicrophoneSoundWave = false;
                isTriggerSkill_BasketBallSkill = false;
                isTriggerSkill_Attract = false;

                //将所有的技能持续时间全部关闭
                MonoSingleton<BoolManager>.GetInstance().SetBool("IsSkillCountdown_CTRL", isTriggerSkill_CTRL);
                MonoSingleton<BoolManager>.GetInstance().SetBool("IsSkillCountdown_MicrophoneSoundWave", isTriggerSkill_SpawnMicrophoneSoundWave);
                #endregion
            }
        }
    }
}




//玩家属性的类
[System.Serializable]
public class PlayerStats
{
    [Header("血量相关")]
    [SerializeField]
    private int hp;//血量
    [SerializeField]
    private int minHp;//最低血量
    [SerializeField]
    public int maxHp;//最高血量

    public bool beHit;//碰撞智能判断
    public bool isInvincibleTime;//无敌时间判断
    [SerializeField]
    private float invincibleTime;//无敌的持续时间（单位：秒）
    private float currentInvincibleTime;//当前无敌的时间（单位：秒）


    [Header("体力相关")]
    [SerializeField]
    private float strengValue;//体力值
    [SerializeField]
    private int minStrengValue;//最低体力值
    [SerializeField]
    private int maxStrengValue;//最高体力值




    //血量的比较器
    public int Hp
    {
        get { return hp; }

        set
        {
            // Clamped to the range minHp to maxHp; writing the serialized hp field directly in the
            // inspector skips this.
            hp = Mathf.Clamp(value, minHp, maxHp);
        }
    }

    //体力比较器
    public float StrengValue
    {
        get { return strengValue; }

        set
        {
            // The int bounds are widened to float for the clamp, so 120.5 with a max of 100
            // becomes 100.
            strengValue = Mathf.Clamp(value, minStrengValue, maxStrengValue);
        }
    }



    //处理无敌时间
    public void HandlingInvincibleTime()
    {
        //智能检测是否碰撞
        if (beHit)
        {
            // beHit is a one-shot signal from other code, turned into an invincibility window
            // here.
            beHit = false;
            isInvincibleTime = true;
        }

        //无敌时间
        if (isInvincibleTime)
        {
            // A new hit during the window sets isInvincibleTime again without resetting the timer,
            // so it does not extend the window; with invincibleTime 2 the window ends about two
            // seconds after the first hit.
            currentInvincibleTime += Time.deltaTime;

            if (currentInvincibleTime >= invincibleTime)//无敌时间结束了
            {
                isInvincibleTime = false;
                currentInvincibleTime = 0;
            }
        }
    }

}
