/*
 * Settings panel. Start reads IWGameConfig to set the sound toggle, the three read-method toggles
 * and the two content toggles, and wires each toggle to a handler by name. Each handler changes
 * one config value and calls Save at once. Visible and DisVisible register and unregister the
 * panel with the back-key handler, so the back key and the home-back button both close it through
 * DisVisible. The link buttons are wired from the LinkType names, and each calls an IWAnySDK
 * method.
 */
using UnityEngine;
using System;

public class IWPanelSetting : IWPanelBase, IWBackToHome.IOnBackspace
{
	public IWPanelSetting()
	{
	}

	#region 返回键功能
	void IWBackToHome.IOnBackspace.OnBack()
	{
		// 按返回键退出
		SpriteHomeBackClk();
	}
	#endregion

	void Start()
	{
		// 初始化点击连接事件
		InitClickLinkButton();

		// 设置本地点击事件
		setUIButtonDelegate("SpriteHead/SpriteHomeBack", "SpriteHomeBackClk");
		UIToggle soundToggle = getToggle("SpriteHead/CheckSound");
		// The toggle shows the inverse of GameIsSound, so a checked box means sound off.
		// OnCheckStatusChange flips the flag itself rather than reading the toggle.
		soundToggle.value = !IWGameConfig.Singleton.GameIsSound;
		setUIButtonDelegate("SpriteHead/CheckSound", "OnCheckStatusChange");

		int readIndex = 0;
		// Builds paths such as "Text1/ReadMethods/Container1", wired to upButton1. Only the toggle
		// whose index equals GameReadConfig is switched on.
		for (readIndex = 0; readIndex <= 2; readIndex++)
		{
			string togglePath = ReadSelect + readIndex;
			UIToggle toggle = getToggle(togglePath);
			setUIButtonDelegate(togglePath, "upButton" + readIndex);
			if (readIndex == IWGameConfig.Singleton.GameReadConfig)
			{
				toggle.value = true;
			}
		}

		int contentIndex = 0;
		// The same scheme with indices 0 and 1, downButton0 and downButton1, and GameSelectConfig.
		for (contentIndex = 0; contentIndex <= 1; contentIndex++)
		{
			string togglePath = ContSelect + contentIndex;
			UIToggle toggle = getToggle(togglePath);
			setUIButtonDelegate(togglePath, "downButton" + contentIndex);
			if (contentIndex == IWGameConfig.Singleton.GameSelectConfig)
			{
				toggle.value = true;
			}
		}
	}

	void OnEnable()
	{
		if(Debug.isDebugBuild)
			Debug.Log("IWPanelSetting OnEnable");
	}

	/// <summary>
	/// 可视
	/// </summary>
	public override void Visible()
	{
		base.Visible();
		// While visible, the back-key handler calls OnBack on this panel.
		Singleton<IWNguiMgr>.Single.IWBackToHome.AddEvent(this);
	}

	/// <summary>
	/// 关闭
	/// </summary>
	public override void DisVisible()
	{
		// Unregisters before hiding, then broadcasts IW_EVENT_OnExitMenu after the panel is
		// hidden.
		Singleton<IWNguiMgr>.Single.IWBackToHome.RemoveEvent(this);
		base.DisVisible();
		IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnExitMenu);
	}

	UIToggle getToggle(string path)
	{
		// Find returns null for a missing path, so a wrong path throws here. A missing UIToggle
		// surfaces later, when Start sets value.
		return transform.Find(path).gameObject.GetComponent<UIToggle>();
	}

	void SpriteHomeBackClk()
	{
		DisVisible();
	}

	/// <summary>
	/// Checks the status change.
	/// </summary>
	void OnCheckStatusChange()
	{
		// Flips and saves the flag, then sets the sound pause to its inverse: sound off means
		// paused.
		IWGameConfig.Singleton.GameIsSound = !IWGameConfig.Singleton.GameIsSound;
		IWGameConfig.Singleton.Save();
		SCSound.Single.pause = !IWGameConfig.Singleton.GameIsSound;
		if(Debug.isDebugBuild)
			Debug.Log("Click Sound Button >= " + IWGameConfig.Singleton.GameIsSound);
	}

	void upButton2()
	{
		upButtonClick(2);
	}
	void upButton1()
	{
		upButtonClick(1);
	}
	void upButton0()
	{
		upButtonClick(0);
	}


	void upButtonClick(int i)
	{
		// Choosing the current option changes nothing. With GameReadConfig at 1, clicking 1 skips
		// Save, and clicking 2 stores 2 and saves.
		int oldIndex = IWGameConfig.Singleton.GameReadConfig;
		if (i != oldIndex)
		{
			IWGameConfig.Singleton.GameReadConfig = i;
			IWGameConfig.Singleton.Save();

			if(Debug.isDebugBuild)
				Debug.Log("Read >= " + i);
		}
		
	}

	void downButton1()
	{
		downButtonClick(1);
	}

	void downButton0()
	{
		downButtonClick(0);
	}

	void downButtonClick(int i)
	{
		// Same rule: only a different index is stored and saved.
		int oldIndex = IWGameConfig.Singleton.GameSelectConfig;
		if (i != oldIndex)
		{
			IWGameConfig.Singleton.GameSelectConfig = i;
			IWGameConfig.Singleton.Save();

			if (Debug.isDebugBuild)
				Debug.Log("Select >= " + i);
		}
	}


	/// <summary>
	/// An index 0 to 2, or 0 to 1, is appended to these prefixes to form each toggle path.
	/// </summary>
	const string ReadSelect = "Text1/ReadMethods/Container";
	const string ContSelect = "Text1/Content/Container";

	#region 连接界面
	public enum LinkType
	{
		Email,
		Evaluation,
		Share_G,
		Share_F,
		Share_T,
	}

	void InitClickLinkButton()
	{
		// Each enum name is both the child name under "Link/" and the handler prefix, e.g. Share_G
		// is wired to "Link/Share_G" and Share_G_Click. A new member needs a child and a method
		// named the same way.
		foreach (LinkType linkType in Enum.GetValues(typeof(LinkType)))
		{
			string name = linkType.ToString();
			setUIButtonDelegate("Link/" + name, name + "_Click");
		}
	}

	void Email_Click()
	{
		this.LinkTypeClick(LinkType.Email);
	}

	void Evaluation_Click()
	{
		this.LinkTypeClick(LinkType.Evaluation);
	}

	void Share_G_Click()
	{
		this.LinkTypeClick(LinkType.Share_G);
	}

	void Share_F_Click()
	{
		this.LinkTypeClick(LinkType.Share_F);
	}

	void Share_T_Click()
	{
		this.LinkTypeClick(LinkType.Share_T);
	}

	void LinkTypeClick(LinkType type)
	{
		if(Debug.isDebugBuild)
			Debug.Log("Click " + type);
		// There is no default case, so a value outside the five listed members does nothing.
		switch (type)
		{
			case LinkType.Email:
				IWAnySDK.Single.OnOpenEmail();
				break;
			case LinkType.Evaluation:
				IWAnySDK.Single.OnOpenJudge();
				break;
			case LinkType.Share_F:
				IWAnySDK.Single.OnOpenFacebook();
				break;
			case LinkType.Share_G:
				IWAnySDK.Single.OnOpenGoogltalk();
				break;
			case LinkType.Share_T:
				IWAnySDK.Single.OnOpenTwitter();
				break;
		}
	}
	#endregion
}
