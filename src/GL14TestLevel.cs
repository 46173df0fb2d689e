/*
 * Keeps one debug overlay alive across scenes: P switches between the game and editor scenes, and
 * T toggles a window that edits the editor's speeds and force. In the game scene it labels how far
 * the three background layers have scrolled. In the editor it shows the camera position and a
 * status line that MSG changes for half a second. Other scripts call IsShowDataWindows to pause
 * their input while that window is open.
 */
using UnityEngine;
using System.Collections;

public class GL14TestLevel : MonoBehaviour {

	const string m_EditDefault = "编辑场景";

	/// <summary>
	/// Awake keeps the first instance; a copy created by loading the scene again destroys itself.
	/// </summary>
	private static GL14TestLevel m_Single = null;
	GL14Background m_Background;
	GL14Editor m_GL14Editor;
	private void Awake()
	{
		if (!m_Single) {
			m_Single = this;
			DontDestroyOnLoad (this.gameObject);
			m_EditorShowText = m_EditDefault;
		} else {
			Destroy(this.gameObject);
		}
	}
	private void Update()
	{
		if (Input.GetKeyDown (KeyCode.P)) {
			if (Application.loadedLevelName == "game_14_editor") {
				Application.LoadLevel ("game_14");
			} else {
				Application.LoadLevel ("game_14_editor");
			}
		} else if (Input.GetKeyDown (KeyCode.T)) {
			m_isEditordata = !m_isEditordata;
		}
	}
	/// <summary>
	/// Looks the background up once and caches it; after a scene load destroys it, the Unity null
	/// check fails and the lookup runs again.
	/// </summary>
	GL14Background Background()
	{
		if (!m_Background) {
			m_Background = GameObject.Find ("/background").GetComponent<GL14Background> ();
		}
		return m_Background;
	}
	GL14Editor GL14Editor()
	{
		if (!m_GL14Editor) {
			m_GL14Editor = GameObject.Find ("/GL14Editor").GetComponent<GL14Editor> ();
		}
		return m_GL14Editor;
	}
	string m_EditorShowText = string.Empty;
	bool m_isEditordata = false;
	Rect dataWindowRect = new Rect (100, 100, 500, 400);
	void OnGUI()
	{
		GUI.color = Color.black;
		// This is the full screen width; labels sit 100 pixels from the right edge.
		float screenWidth = Screen.width;
		float size = 30;
		if (Application.loadedLevelName != "game_14_editor")
		{
			float width = IWCamera.Instance.Width;
			// Shows a layer's scrolled distance plus the camera width, e.g. x = -12.5 with width
			// 10 shows 22.50.
			GUI.Label(new Rect(screenWidth-100, 10+size*0,80, size), "白云 "+(Mathf.Abs(Background().m_Third.localPosition.x) + width).ToString("N"));
			GUI.Label(new Rect(screenWidth-100, 10+size*1,80, size), "山景 "+(Mathf.Abs(Background().m_Prospect.localPosition.x) + width).ToString("N"));
			GUI.Label(new Rect(screenWidth-100, 10+size*2,80, size), "树桩 "+(Mathf.Abs(Background().m_CloseRange.localPosition.x) + width).ToString("N"));
			return;
		}
		float cameraWidth = IWCamera.Instance.Width;
		GUI.Label (new Rect (screenWidth * 0.5f - 100, 10, 200, 200),m_EditorShowText);
		GUI.Label (new Rect (screenWidth - 100, 10 + size * 0, 80, size), "当前 " + (IWCamera.Instance.transform.position.x + cameraWidth).ToString ("N"));
		if (m_isEditordata)
			dataWindowRect = GUI.Window (1000, dataWindowRect, DataWindow, string.Empty);
	}

	public static void MSG(string msg)
	{
		if (m_Single) {
			m_Single.StartCoroutine ( m_Single.MessageText(msg));
		}
	}
	IEnumerator MessageText(string msg)
	{
		m_EditorShowText = msg;
		yield return new WaitForSeconds(0.5f);
		m_EditorShowText = m_EditDefault;
	}
	void DataWindow(int id)
	{
		// Reads the editor scene's GL14Editor; the window stays empty until that editor has its
		// data.
		if (null == this.GL14Editor ().mGameData) {
			return;
		}
		Rect r = new Rect (40, 0, 80, 40);
		r.y += 40;
		GUI.Label (r, "近景速度");
		r.y += 40;
		GUI.Label (r, "中景速度");
		r.y += 40;
		GUI.Label (r, "远景速度");
		r.y += 40;
		GUI.Label (r, "蝴蝶每次点击获取向上的力");
		Rect rc = new Rect (100, 0, 80, 40);
		rc.y += 40;
		// Each pass writes the field straight into mGameData; the values reach the file only after
		// the window is closed and S saves.
		this.GL14Editor ().mGameData.mSpeed1 = TextFloat (rc, this.GL14Editor ().mGameData.mSpeed1);
		rc.y += 40;
		this.GL14Editor ().mGameData.mSpeed2 = TextFloat (rc, this.GL14Editor ().mGameData.mSpeed2);
		rc.y += 40;
		this.GL14Editor ().mGameData.mSpeed3 = TextFloat (rc, this.GL14Editor ().mGameData.mSpeed3);
		rc.x += 40;
		rc.y += 40;
		this.GL14Editor ().mGameData.birdForce = TextFloat (rc, this.GL14Editor ().mGameData.birdForce);
	}
	int TextInt(Rect r, int t)
	{
		int v = 0;
		string text = GUI.TextField (r, "" + t);
		if (!int.TryParse (text, out v)) {
			v = 0;
		}
		return v;
	}
	/// <summary>
	/// The field is rebuilt from the current value on each pass, and text that fails to parse, such
	/// as an empty field or a lone "-", gives 0.
	/// </summary>
	float TextFloat(Rect r, float t)
	{
		float v = 0f;
		string text = GUI.TextField (r, "" + t);
		if (!float.TryParse (text, out v)) {
			v = 0f;
		}
		return v;
	}
	public static bool IsShowDataWindows()
	{
		if (m_Single && m_Single.m_isEditordata) {
			return true;
		}
		return false;
	}
}
