/*
 * Scrolls the sprite's texture horizontally while the linked Controller_Background is parked, and
 * freezes the scroll while that panel itself is moving. The rate is offset times global speed per
 * second, further multiplied by the sprint factor during the basketball skill.
 */
using UnityEngine;

public class Controller_BackgroundPicture : MonoBehaviour
{
    public float offset;//移动图片的偏移量

    private float currentOffset;

    private Material mat;//创建材质

    [SerializeField]
    private Controller_Background background;//脚本对象

    private void Awake()
    {
        //获取材质
        mat = GetComponent<SpriteRenderer>().material;
    }

    private void Start()
    {
        //每次初始化的时候更改变量
        currentOffset = offset;
    }

    private void Update()
    {
        //切换场景时，偏移量归零
        if (background.isSwichScene)
        {
            offset = 0;
        }

        //每次移动一定的距离都要将偏移量还原成初始偏移量的值
        if (!background.isSwichScene)
        {
            offset = currentOffset;
        }

        //初始状态
        if (!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_BasketBallSkill)
        {
            mat.mainTextureOffset += new Vector2(offset * MonoSingleton<GameManager>.GetInstance().speed_GlobalSpeed * Time.deltaTime, 0);
        }

        //触发了篮球技能
        if (MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_BasketBallSkill)
        {
            mat.mainTextureOffset += new Vector2(offset * MonoSingleton<GameManager>.GetInstance().speed_GlobalSpeed * MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.speed_Sprint * Time.deltaTime, 0);
        }
    }
}
