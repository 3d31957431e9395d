/*
 * Shows one icon for each collected enhanced prop (C, T, R, L) and hides all four once the CTRL
 * skill has ended. Start caches the player from GameManager. Every Update compares the player's
 * GetEnhanced flags with the local isGet flags, so each icon is switched on only once per cycle.
 */
using UnityEngine;

public class PlayerSkillIcon_CTRL : MonoBehaviour
{
    [SerializeField]
    private GameObject c;
    private bool isGetC;
    [SerializeField]
    private GameObject t;
    private bool isGetT;
    [SerializeField]
    private GameObject r;
    private bool isGetR;
    [SerializeField]
    private GameObject l;
    private bool isGetL;

    [SerializeField]
    private Transform iconContainer;
    [SerializeField]
    private float spacing = 10f;

    Controller_Player player;
    private void Start()
    {
        player = MonoSingleton<GameManager>.GetInstance().controller_Player;
    }
    private void Update()
    {
        UpdateSkillIcon();
    }

    private void UpdateSkillIcon()
    {
        // The isGet flag stops this branch from calling SetActive again every frame while
        // GetEnhanced stays true.
        if(player.playerSkills.GetEnhanced_C && !isGetC)
        {
            c.gameObject.SetActive(true);
            isGetC = true;
        }
        if(player.playerSkills.GetEnhanced_T && !isGetT)
        {
            t.gameObject.SetActive(true);
            isGetT = true;
        }
        if (player.playerSkills.GetEnhanced_R && !isGetR)
        {
            r.gameObject.SetActive(true);
            isGetR = true;
        }
        if (player.playerSkills.GetEnhanced_L && !isGetL)
        {
            l.gameObject.SetActive(true);
            isGetL = true;
        }

        // The icons reset only when all four are shown, the skill is no longer triggered and
        // ExitSkill_CTRL is set. The isGet flags then return to false, so the icons can be shown
        // again.
        if (!player.playerSkills.isTriggerSkill_CTRL && player.playerSkills.ExitSkill_CTRL && isGetC &&isGetT && isGetR && isGetL)
        {
            c.gameObject.SetActive(false);
            t.gameObject.SetActive(false);
            r.gameObject.SetActive(false);
            l.gameObject.SetActive(false);

            isGetC = false;
            isGetT = false;
            isGetR = false;
            isGetL = false;
        }
    }


}
