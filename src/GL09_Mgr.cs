/*
 * Drives the round flow of the butterfly game through broadcast events. After Awake creates the
 * shared GL09_GameData, Start waits 0.25 s and broadcasts ID_Begin_GameInit, which turns input on.
 * When a group is completed, ID_Input_OneComplete turns input off and spawns that group's big
 * butterfly with its showing effect. ID_Game_CheckJudgeAll then records the group and either
 * starts the end sequence or broadcasts ID_Game_CameraShow, so that the model deals a new round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
public class GL09_Mgr : GL09_Base<GL09_Mgr> {

    //构造函数
	public GL09_Mgr()
        : base()
    {

    }
    protected override void Awake()
    {
        base.Awake();
        //初始化游戏数据
        GL09_GameData.InitStatic();
        //初始化事件
        EventListener.Add(ID_Begin_GameInit, GameInit);
        EventListener.Add(ID_Input_OneComplete, GameCompletOneStage);
        EventListener.Add(ID_Game_CheckJudgeAll, GameJudgeComplete);
        EventListener.Add(ID_Game_Complete, Gamecomplete);
        EventListener.Add(ID_Game_EffectShow, GameEffect01);
    }
    protected override void Start()
    {
        base.Start();
        WaitGoToDoing(0.25f, delegate
        {
            Broadcast(ID_Begin_GameInit);
        });  
    }
    private void GameInit(IWGameEvent T)
    {
        Broadcast(GL09_Input.ID_Input_Out);
    }
    private void GameJudgeComplete(IWGameEvent T)
    {
        // Parameter 0 is the completed group index.
        int index = T.GetParameter<int>(0);
        GL09_GameData.Single.setCompleteWhich(index);
        if (GL09_GameData.Single.AllComplete())
        {
            Broadcast(ID_Game_Complete);
        }
        else
        {
            Broadcast(GL09_Model.ID_Game_CameraShow);
        }
    }
    private void Gamecomplete(IWGameEvent T)
    {
        //游戏完成
        StartCoroutine(BeforeCompleteProcess());        
    }
    //开始表演大蝴蝶
    private void GameEffect01(IWGameEvent T)
    {
        //调用特效表演
        OnShowBigButterflyForEffect(T.GetParameter<Vector3>(0));
    }
    //完成一个游戏后的处理
    private void GameCompletOneStage(IWGameEvent T)
    {       
        //屏蔽输入
        Broadcast(GL09_Input.ID_Input_Over);
        //创建一个大蝴蝶
        int index = T.GetParameter<int>(0);
        // Each call instantiates a new copy of that group's prefab. Clearing its parent keeps it
        // in world space at the position passed as parameter 1.
        GameObject butterfly = GL09_Resource.Single.getButterfly(index);
        butterfly.transform.parent = null;
        butterfly.SetActive(true);
        Vector3 p = T.GetParameter<Vector3>(1);
        butterfly.transform.position = p;
       // Added at runtime so the spawned butterfly carries its group index.
       GL09_BigButterfly bigButterfly =  butterfly.AddComponent<GL09_BigButterfly>();
       bigButterfly.Index = index;
        //调用特效表演
        Broadcast(GL09_Model.ID_Game_EffectShow, p);       
    }
    //表演一个大蝴蝶特效
    //--------------------------------------------
    private void OnShowBigButterflyForEffect(Vector3 p)
    {
        // Only z is overridden, to -5; the spawned effect is destroyed 3 s after creation.
        p.z = -5f;
        GameObject effect = Instantiate(GL09_Resource.Single.getBigButterflyShowEffect(), p, Quaternion.identity) as GameObject;
        Destroy(effect, 3f);                           
    }
    //------------------------------------------
    System.Collections.IEnumerator BeforeCompleteProcess()
    {
        Transform box = GameObject.Find("box").transform;
        TweenParms parms = new TweenParms();
        // Moves the object named "box" 1.2 units down over 0.28 s. The 0.3 s wait lets that tween
        // finish before every GL09_Free flies off and the celebration effect and sound start.
        parms.Prop("position", box.position + Vector3.down * 1.2f);
        parms.Ease(EaseType.EaseOutBack);
        HOTween.To(box,0.28f,parms);
        yield return new WaitForSeconds(0.3f);
        var freeButterflies = FindObjectsOfType<GL09_Free>();
        for (int i = freeButterflies.Length; i-- > 0; )
		{
            freeButterflies[i].EnterFreeFly();
		}
        IWGameFullScreenEffect.Holder(-1f, null);
        IWSound.luoji_qingzhu();
    }
}
