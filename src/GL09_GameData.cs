/*
 * Tracks which of the five butterfly groups are finished, one flag per group, behind a static
 * instance. InitStatic replaces that instance with a fresh copy whose flags are all false. The
 * flags only ever go from false to true, and AllComplete and getRandomFromNoComplete read them.
 */
using UnityEngine;
using System.Collections.Generic;
//===========================================================
//GL09游戏的数据管理类
//===========================================================
public class GL09_GameData
{   
    //大组的数量
    const int Length = 5;
    //得到组的数量
    bool[] mIsCompleteWhich;
    //构造函数
    public GL09_GameData()
    {
        mIsCompleteWhich = new bool[Length];
    }
    //静态管理
    //-----------------------------
    private static GL09_GameData m_single = null;
    /// <summary>
    /// Null until InitStatic runs; GL09_Mgr calls it in its Awake.
    /// </summary>
    public static GL09_GameData Single
    {
        get
        {
            return m_single;
        }
    }
    //-----------------------------
    public static void InitStatic()
    {
        m_single = new GL09_GameData();
    }
    //设置组为完成状态
    public void setCompleteWhich(int index)
    {
        // An index outside 0..4 throws IndexOutOfRangeException, and marking a finished group
        // again changes nothing.
        if (!mIsCompleteWhich[index])
        {
            mIsCompleteWhich[index] = true;
        }
    }
    //检查是否所有的组已经完成了
    public bool AllComplete()
    {
        int i = Length;
        while (i-- > 0)
        {
            if (!mIsCompleteWhich[i])
            {
                return false;
            }
        }
        return true;
    }
    //获得一组为显示的大组
    public int getRandomFromNoComplete()
    {
        List<int> unfinished = new List<int>();
        // Scans from group 4 down, so with groups 1 and 3 unfinished the list is [3, 1] and
        // Random.Range(0, 2) picks either one.
        int i = Length;
        while (i-- > 0)
        {
            if (!mIsCompleteWhich[i])
            {
                unfinished.Add(i);
            }
        }
        if (unfinished.Count > 0)
        {
            return unfinished[Random.Range(0, unfinished.Count)];
        }
        // -1 means every group is done; GL09_box checks for it before popping a hint.
        return -1;
    }
}
