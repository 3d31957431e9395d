/*
 * Serializable pairing of a clip, its playback volume and a descriptive label.
 */
using UnityEngine;

[System.Serializable]
public class AudioData
{
    public AudioClip audioClip;//音频切片
    public float audioVolume;//音频音量

    public string audioDescription;//音频名称和描述
}
