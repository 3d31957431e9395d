/*
 * Persistent singleton that routes sounds to three AudioSources: effects, skill sounds and
 * background music. Each play method fires a one-shot clip at the AudioData's own volume, and the
 * array overloads pick one entry at random before passing it to the single-item version.
 */
using UnityEngine;

public class AudioManager : PersistentSingleton<AudioManager>
{
    //音效
    public AudioSource audioSource_SFX;
    //背景音效
    public AudioSource audioSource_BGM;

    //技能音效
    public AudioSource audioSource_SkillBGM;

    //播放一次音效
    public void PlaySFX(AudioData audioData)
    {
        audioSource_SFX.PlayOneShot(audioData.audioClip, audioData.audioVolume);
    }

    //随机播放音效
    public void PlayRandomSFX(AudioData audioData)
    {
        PlaySFX(audioData);
    }

    //重载，随机播放音效
    public void PlayRandomSFX(AudioData[] audioData)
    {
        //随机的音频对象列表
        AudioData _randomPlayAudioData = audioData[Random.Range(0, audioData.Length)];

        PlayRandomSFX(_randomPlayAudioData);
    }

    //技能音效(起始和结束的音效)
    public void PlaySkillBGM(AudioData audioData)
    {
        audioSource_SkillBGM.PlayOneShot(audioData.audioClip, audioData.audioVolume);
    }

    //随机播放技能音效
    public void PlayRandomSkillBGM(AudioData audioData)
    {
        PlaySkillBGM(audioData);
    }

    //重载，随机播放技能音效
    public void PlayRandomSkillBGM(AudioData[] audioData)
    {
        //随机的音频对象列表
        AudioData _randomPlayAudioData = audioData[Random.Range(0, audioData.Length)];

        PlayRandomSkillBGM(_randomPlayAudioData);
    }



    //修改音效音量
    public void ChangeSoundValue(float value)
    {
        // The effects and skill sources share one setting, so skill sounds follow the effects
        // slider; PlayOneShot volumes are scaled by this source volume.
        audioSource_SFX.volume = value;
        audioSource_SkillBGM.volume = value;
    }

    //修改背景音阔
    public void BGMValue(float value)
    {
        audioSource_BGM.volume = value;
    }
}
