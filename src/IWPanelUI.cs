/*
 * In-game button bar with home, menu, left and right buttons. Start binds each child's UIButton
 * click to the method of the same name, and each handler forwards to the IWNguiMgr singleton when
 * it exists. MSGHandleUIShowHide shows or hides the left and right buttons by the current level's
 * position. While visible, the panel is registered for the back key, and OnBack acts like the home
 * button.
 */
using UnityEngine;

public class IWPanelUI : IWPanelBase, IWBackToHome.IOnBackspace
{
	public IWPanelUI()
	{
	}

	void MSGHandleUIShowHide()
	{
		// An inactive panel keeps its old button states until this runs again while active.
		if (!gameObject.activeSelf)
		{
			return;
		}

		// The first-level check wins. With only one level, which is both first and last, the left
		// button is hidden and the right one shown.
		if (IWLevelConfig.Singleton.IsFirstLEvel())
		{
			SetLeftButtonVisiable(false);
			SetRightButtonVisiable(true);
		}
		else if (IWLevelConfig.Singleton.IsLastLevel())
		{
			SetLeftButtonVisiable(true);
			SetRightButtonVisiable(false);
		}
		else
		{
			SetLeftButtonVisiable(true);
			SetRightButtonVisiable(true);
		}

	}


	void Start()
	{
		InitButtonOnClick("SpriteHome");
		InitButtonOnClick("SpriteMenu");
		InitButtonOnClick("SpriteLeft");
		InitButtonOnClick("SpriteRight");
	}

	/// <summary>
	/// 可视
	/// </summary>
	public override void Visible()
	{
		base.Visible();
		Singleton<IWNguiMgr>.Single.IWBackToHome.AddEvent(this);
	}

	/// <summary>
	/// 关闭
	/// </summary>
	public override void DisVisible()
	{
		Singleton<IWNguiMgr>.Single.IWBackToHome.RemoveEvent(this);
		base.DisVisible();
	}


	public void SetLeftButtonVisiable(bool visiable)
	{
		findNode("SpriteLeft").gameObject.SetActive(visiable);
	}

	public void SetRightButtonVisiable(bool visiable)
	{
		findNode("SpriteRight").gameObject.SetActive(visiable);
	}



	//=========================================================
	void SpriteHome()
	{
		if(Debug.isDebugBuild)
			Debug.Log("OnClick SpriteHome");
		// Clicks are ignored while the manager singleton is null. Visible and DisVisible do not
		// make this check.
		if(Singleton<IWNguiMgr>.Single != null)
			Singleton<IWNguiMgr>.Single.SpriteHome();
	}

	void SpriteMenu()
	{
		if (Debug.isDebugBuild)
			Debug.Log("OnClick SpriteMenu");
		if (Singleton<IWNguiMgr>.Single != null)
			Singleton<IWNguiMgr>.Single.SpriteMenu();
	}

	void SpriteLeft()
	{
		if (Debug.isDebugBuild)
			Debug.Log("OnClick SpriteLeft");
		if (Singleton<IWNguiMgr>.Single != null)
			Singleton<IWNguiMgr>.Single.SpriteLeft();
	}

	void SpriteRight()
	{
		if (Debug.isDebugBuild)
			Debug.Log("OnClick SpriteRight");
		if (Singleton<IWNguiMgr>.Single != null)
			Singleton<IWNguiMgr>.Single.SpriteRight();
	}


	void InitButtonOnClick(string childName)
	{
		// NGUI's EventDelegate finds the method by name, so the child "SpriteLeft" calls
		// SpriteLeft(). Renaming either side breaks the binding.
		findNode(childName).GetComponent<UIButton>().onClick.Add(new EventDelegate(this, childName));
	}

	Transform findNode(string childName)
	{
		// Returns null for a missing path, and every caller dereferences the result directly.
		return transform.Find(childName);
	}

	//=========================================================
	#region 返回键功能
	public void OnBack()
	{
		// 按返回键退出
		SpriteHome();
	}
	#endregion
}
