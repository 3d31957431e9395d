/*
 * Owns named Timer instances in a singleton dictionary and advances each one with Time.deltaTime
 * in its Update. Callers register a name with a duration, start it and poll GetRemainingTime.
 * Every lookup of an unknown name logs a warning instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;  // 使用 LINQ 方法

public class TimerManager : MonoSingleton<TimerManager>
{
    private Dictionary<string, Timer> timerDictionary = new Dictionary<string, Timer>();

    // 每帧更新所有计时器
    void Update()
    {
        // 使用 ToList() 方法将字典的值集合转换为列表，便于修改
        foreach (var timer in timerDictionary.Values.ToList())
        {
            timer.UpdateTimer(Time.deltaTime);
        }
    }

    // 注册一个计时器
    public void RegisterTimer(string timerName, float duration)
    {
        // Registering an existing name keeps the old timer and its countdown, and the new duration
        // is discarded.
        if (!timerDictionary.ContainsKey(timerName))
        {
            Timer newTimer = new Timer(duration);
            timerDictionary.Add(timerName, newTimer);
        }
        else
        {
            Debug.LogWarning($"Timer with name {timerName} already exists.");
        }
    }

    // 开始计时器
    public void StartTimer(string timerName)
    {
        if (timerDictionary.ContainsKey(timerName))
        {
            // Starting a timer that is still counting only logs a warning. Call ResetTimer first
            // to restart it.
            timerDictionary[timerName].StartTimer();
        }
        else
        {
            Debug.LogWarning($"Timer with name {timerName} not found.");
        }
    }

    // 重置计时器
    public void ResetTimer(string timerName)
    {
        if (timerDictionary.ContainsKey(timerName))
        {
            timerDictionary[timerName].ResetTimer();
        }
        else
        {
            Debug.LogWarning($"Timer with name {timerName} not found.");
        }
    }

    // 移除一个计时器
    public void RemoveTimer(string timerName)
    {
        if (timerDictionary.ContainsKey(timerName))
        {
            // Removal drops the timer even mid-countdown, and nothing is notified.
            timerDictionary.Remove(timerName);
        }
        else
        {
            Debug.LogWarning($"Timer with name {timerName} not found.");
        }
    }

    // 获取计时器的剩余时间
    public float GetRemainingTime(string timerName)
    {
        if (timerDictionary.ContainsKey(timerName))
        {
            return timerDictionary[timerName].GetCurrentTime();
        }
        else
        {
            Debug.LogWarning($"Timer with name {timerName} not found.");
            // -1 marks an unknown name, while a registered idle or finished timer returns 0, so
            // callers can tell the two apart.
            return -1f;
        }
    }
}
