/*
 * Player state for the CTRL skill. Enter starts a random skill track, pauses the main BGM, adds
 * increasedStrengValue stamina, clears ExitSkill_CTRL and fires the background's start trigger.
 * The state lasts until isTriggerSkill_CTRL turns false, then switches to Fall. Exit restores the
 * BGM, plays the skill SFX and sets ExitSkill_CTRL, which PlayerSkillIcon_CTRL reads to hide its
 * icons.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Data/StateMachine/PlayerState/SkillCTRL", fileName = "PlayerState_SkillCTRL")]
public class PlayerState_SkillCTRL : PlayerState
{
 
    [SerializeField]
    private string[] tagsToDeactivate;

    [SerializeField]
    private AudioData[] skillBGM;
    [SerializeField]
    private AudioData sfx_skill;

    [SerializeField]
    private float increasedStrengValue;

    public override void Enter()
    {
        base.Enter();
 
        PersistentSingleton<AudioManager>.Instance.PlayRandomSkillBGM(skillBGM);
        PersistentSingleton<AudioManager>.Instance.audioSource_BGM.Pause();
        player.playerStats.StrengValue += increasedStrengValue;
        player.playerSkills.ExitSkill_CTRL = false;
        player.playerSkills.background_Skill.SetTrigger("start");
    }
    public override void LogicUpdate()
    {
        base.LogicUpdate();
        if(!player.playerSkills.isTriggerSkill_CTRL)
        {
            stateMachine.SwitchState(typeof(PlayerState_Fall));
        }
    }
    public override void PhysicUpdate()
    {
        base.PhysicUpdate();
        
    }
    public override void Exit()
    {
        base.Exit();
        PersistentSingleton<AudioManager>.Instance.audioSource_BGM.Play();
        PersistentSingleton<AudioManager>.Instance.audioSource_SkillBGM.Stop();
        PersistentSingleton<AudioManager>.Instance.PlaySFX(sfx_skill);
        player.playerSkills.ExitSkill_CTRL = true;
        // The background's finish trigger fires only if the skill flag is already off at exit,
        // which matches the switch LogicUpdate makes.
        if (!player.playerSkills.isTriggerSkill_CTRL)
        {
          
            player.playerSkills.background_Skill.SetTrigger("finish");
        }
    }
    void TagToDeactivate()
    {

          foreach (string tag in tagsToDeactivate)
            {
                // FindGameObjectsWithTag returns only active objects, so each tag's currently
                // active objects are deactivated.
                GameObject[] objectsToDeactivate = GameObject.FindGameObjectsWithTag(tag);
                foreach (GameObject objectToDeactivate in objectsToDeactivate)
                {
                    objectToDeactivate.SetActive(false);
                }
            }
        
    }


}
