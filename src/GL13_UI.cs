/*
 * Keeps the UI scaled and anchored to the bottom of the screen, and destroys the child named after
 * each butterfly that is tapped out.
 */
using UnityEngine;

public class GL13_UI : GL13_Base
{
	protected override void Awake()
	{		
		base.Awake();
        //退出单独的特效
        EventListener.Add(GL13_ID.FindOne, OnClickOneButterflyFromName);
    }

	protected override void Start()
	{
		base.Start();
		//整屏幕缩放
		float aspect = Camera.main.aspect;
		// Screens narrower than 1.5 shrink uniformly: at 4:3, aspect is about 1.333, giving a
		// scale of about 0.889.
		if (aspect < 1.5f)
		{
			Self.localScale = new Vector3(aspect / 1.5f, aspect / 1.5f, 1f);
		}

        //各种锚点位置
        //下边界
        Self.position =new Vector3(0.0f, -Camera.main.orthographicSize, Self.position.z) ;

    }

    private void OnClickOneButterflyFromName(IWGameEvent T)
    {
        string name = T.GetParameter<string>(0);
        var childTF = Self.FindChild(name);
        // A name that matches no child leaves everything unchanged.
        if (childTF)
            Destroy(childTF.gameObject);//特效过后就没了
    }
}
