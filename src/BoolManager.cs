/*
 * Holds named boolean flags in a singleton dictionary. A name must be registered before SetBool
 * can change it, and unregistered names produce a logged warning rather than an exception.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoolManager : MonoSingleton<BoolManager>
{
    private Dictionary<string, bool> boolDictionary = new Dictionary<string, bool>();

    // 注册一个 bool 类型的值
    public bool RegisterBool(string boolName)
    {
        if (!boolDictionary.ContainsKey(boolName))
        {
            // New flags start false. Registering an existing name keeps its current value and
            // returns false.
            boolDictionary.Add(boolName, false);
            return true;
        }
        else
        {
            Debug.LogWarning("Bool with name '" + boolName + "' is already registered.");
            return false;
        }
    }

    // 设置一个 bool 类型的值
    public void SetBool(string boolName, bool value)
    {
        if (boolDictionary.ContainsKey(boolName))
        {
            boolDictionary[boolName] = value;
        }
        else
        {
            Debug.LogWarning("Bool with name '" + boolName + "' is not registered.");
        }
    }

    // 获取一个 bool 类型的值
    public bool GetBool(string boolName)
    {
        if (boolDictionary.ContainsKey(boolName))
        {
            return boolDictionary[boolName];
        }
        else
        {
            Debug.LogWarning("Bool with name '" + boolName + "' is not registered.");
            // An unknown name reads as false, the same result as a registered flag that is off.
            return false;
        }
    }
}
