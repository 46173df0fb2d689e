/*
 * Runs one puzzle. On Start it turns every child of the model transform into a GL02_Block with a
 * trigger BoxCollider2D. A coroutine then scatters and hides the pieces, brings them in one at a
 * time and finally enables dragging. The manager keeps pieces ordered in depth and counts them
 * down as they are placed, telling the GL02_Mgr registered through OnEnterSelf once none remain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GL02_BlockManager : GL02_Base
{
    private GL02_Mgr g_manager;

    private List<GL02_Block> m_ListChild = new List<GL02_Block>();

    public void OnEnterSelf(GL02_Mgr mgr)
    {
        g_manager = mgr;
    }



    public void OnExitSelf()
    {
        transform.position = Vector3.up * 10;
    }


    protected override void Start()
    {
        var model = transform.Find("model");
        // 获取孩子信息
        foreach (Transform t in model)
        {
            var go = t.gameObject;
            var block = go.AddComponent<GL02_Block>();
            var boxCollider = go.AddComponent<BoxCollider2D>();
            boxCollider.isTrigger = true;
            m_ListChild.Add(block);
        }
        transform.position = Vector3.zero;
        // With n pieces, dragging starts 0.3 + 0.2n + 0.2 seconds after Start; for example, 1.7
        // seconds for 6 pieces.
        StartCoroutine(ContinueToSend());
    }

    private IEnumerator ContinueToSend()
    {
        foreach (var t in m_ListChild)
        {
            // Every piece records its home pose and hides before any is shown.
            t.OnBeforeShow();
        }
        yield return new WaitForSeconds(0.3f);

        foreach (var t in m_ListChild)
        {
            t.ReadyBeginPlay(this);
            IWSound.pingtu_pingtukuai_jinru();            
            yield return new WaitForSeconds(0.2f);
        }

        yield return new WaitForSeconds(0.2f);

        foreach (var t in m_ListChild)
        {
            t.BeginToTouchPlay();
        }
        SortBlockDepth();
    }

    public void SortBlockDepth()
    {
        // Sorts by current world z ascending, then assigns -0.5, -0.49, -0.48 and so on in that
        // order. This keeps the relative order and evens the gaps to 0.01.
        m_ListChild.Sort(new DepthComparer());
        int i = m_ListChild.Count;
        while (i-- > 0)
        {
            m_ListChild[i].TellDepthChanged(-0.5f + 0.01f * i);
        }
    }
    // 场景中物体的比较器
    protected class DepthComparer : IComparer<GL02_Block>
    {
        public int Compare(GL02_Block x, GL02_Block y)
        {
            var d = x.Self.position.z - y.Self.position.z;
            if (d > 0)
            {
                return 1;
            }
            else if (d < 0)
            {
                return -1;
            }
            return 0;
        }
    }
    public void MSGCompleteOne(GL02_Block t)
    {
        // Placed pieces leave the list that depth sorting uses, and the manager is notified
        // whenever the list is empty after a removal.
        m_ListChild.Remove(t);
        if (m_ListChild.Count <= 0)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("完成拼图");
            }
            if(g_manager)
            {
                g_manager.MSGComplete(this);

            }
        }
    }

    public static Vector3 getRandomPos()
    {
        float w = IWCamera.Instance.HalfWidth - 0.1f;
        float h = IWCamera.Instance.HalfHeight - 0.1f;
        var edge = UnityEngine.Random.Range(0, 4);
        Vector3 pos;
        switch (edge)
        {
            case 0:
                // Random.Range(-2, 2) uses the int overload, so y here is -2, -1, 0 or 1. The
                // float ranges keep the point outside a central box of ±2.83 by ±1.98 and within
                // the camera half-size less 0.1.
                pos = new Vector3(UnityEngine.Random.Range(-w, -2.83f), UnityEngine.Random.Range(-2, 2), 0);
                break;
            case 1:
                pos = new Vector3(UnityEngine.Random.Range(2.83f, w), UnityEngine.Random.Range(-2, 2), 0);
                break;
            case 2:
                pos = new Vector3(UnityEngine.Random.Range(-2.83f, 2.83f), UnityEngine.Random.Range(1.98f, h), 0);
                break;
            default:
                pos = new Vector3(UnityEngine.Random.Range(-2.83f, 2.83f), UnityEngine.Random.Range(-h, -1.98f), 0);
                break;
        }
        return pos;
    }

    public static Vector3 getRandomV()
    {
        return new Vector3(0, 0, UnityEngine.Random.Range(0, 360));
    }
}
