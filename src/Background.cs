/*
 * Two enums tag a background as outdoor or indoor, and as moving or staying.
 */
using UnityEngine;

public enum BackgroundType
{
    Outdoor,
    Indoor
}

public enum BackgroundState
{
    Move,
    Stay,
}
