/*
 * Moving group of egg coins that restores its children every time it is enabled or disabled. All
 * children are reactivated and put back at the local positions recorded in Awake, so a reused
 * group comes back complete even if children were hidden or moved during its last run.
 */
using UnityEngine;

public class Controller_EggCoin : BaseConterller_ObjcetMovement
{
    //子物体本地位置
    private Vector3[] initialChildLocalPositions;

    protected override void Awake()
    {
        base.Awake();

        //保存子物体的初始局部坐标
        SaveInitialChildLocalPositions();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        //将鸡蛋金币一组的初始化=>初始状态并且激活状态
        Initialize();
    }

    private void OnDisable()
    {
        //将鸡蛋金币一组的初始化=>初始状态
        Initialize();
    }

    //初始化方法
    private void Initialize()
    {
        //重新激活子物体
        ActivateAllChildren(true);

        //将子物体的位置重置为初始位置
        ResetChildLocalPositions();
    }

    //循环所有的子物体的状态
    private void ActivateAllChildren(bool activate)
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(activate);
        }
    }

    //保存子物体的局部坐标
    private void SaveInitialChildLocalPositions()
    {
        //获取本身子物体的数量
        int childCount = transform.childCount;

        //创建与数量一样的数组空间
        initialChildLocalPositions = new Vector3[childCount];

        //循环该数量，将子物体的坐标赋值到数组中
        for (int i = 0; i < childCount; i++)
        {
            initialChildLocalPositions[i] = transform.GetChild(i).localPosition;
        }
    }

    //将所有子物体的坐标设置到初始坐标
    private void ResetChildLocalPositions()
    {
        //获取本身子物体的数量
        int childCount = transform.childCount;

        for (int i = 0; i < childCount; i++)
        {
            // Children are matched by index, so the child count and order must stay as they were
            // in Awake; an extra child would index past the saved array.
            transform.GetChild(i).localPosition = initialChildLocalPositions[i];
        }
    }
}
