/*
 * Counts down from duration once started. The owner must call UpdateTimer with the elapsed time
 * each frame, and when the remaining time reaches zero the timer resets itself to idle so it can
 * be started again.
 */
using UnityEngine;
public class Timer
{
    private float currentTime;   // 当前倒计时剩余时间
    private float duration;      // 倒计时的总时长
    private bool InCountdown;     // 计时是否在运行

    public Timer(float duration)
    {
        this.duration = duration;
        this.currentTime = 0f;
        this.InCountdown = false;
    }

    // 更新计时器
    public void UpdateTimer(float deltaTime)
    {
        if (currentTime > 0f)
        {
            currentTime -= deltaTime;
            // An overshoot is clamped by ResetTimer: 0.1 s left minus 0.3 s elapsed ends at 0, not
            // -0.2.
            if (currentTime <= 0f)
            {
                ResetTimer();   // 计时结束，重置计时器
            }
        }
    }

    // 开始计时
    public void StartTimer()
    {
        // A running timer can't be restarted here; it must count down or be reset first.
        if (!InCountdown && currentTime <= 0f)
        {
            currentTime = duration;
            InCountdown = true;
        }
        else
        {
            Debug.LogWarning("Timer is already running. Use ResetTimer if you want to restart it.");
        }
    }

    // 重置计时器
    public void ResetTimer()
    {
        currentTime = 0f;
        InCountdown = false;
    }

    // 获取当前倒计时剩余时间
    public float GetCurrentTime()
    {
        return currentTime;
    }
}
