using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Level editor: loads the saved obstacle layout, lets a prefab be picked, placed or deleted by
/// mouse, pans the camera, and writes the layout back to XML on S.
/// </summary>
public class GL14Editor : GL14Base<GL14Editor>
{
	public GameObject[] m_Res;
	private Dictionary<string, GameObject> Something = new Dictionary<string, GameObject>();
	private List<string> m_DontMoveX;
	private List<string> m_DontMoveY;
	private  Transform mainCamera;
	[System.NonSerialized]
	[HideInInspector]
	public GL14Data mGameData = null; // 保存

	protected override void Start()
	{
		base.Start();
		int len = m_Res.Length;
		// Walks down to index 1 only, so m_Res[0] is never registered or offered by ChangedE;
		// every other prefab name must be unique or Add throws.
		while(len-- > 1){
			Something.Add(m_Res[len].name,m_Res[len]);
		}
		m_LevelRoot = GameObject.Find("/Level").transform;
		mainCamera = Camera.main.transform;
		m_DontMoveY = new List<string>(){"BG01_ol","BG01_ul","BG02_ol","BG02_ul"}; 

		// 加载XML
		mGameData = GL14DataHandle.LoadXML ();
		// No saved file yet: start from default lift force and layer speeds so the data window has
		// values to edit.
		if (null == mGameData) {
			mGameData = new GL14Data();
			mGameData.birdForce = 150f;
			mGameData.mSpeed1 = 1f;
			mGameData.mSpeed2 = 0.6f;
			mGameData.mSpeed3 = 0.36f;
		}
		List<GL14HinderData> lGameData = mGameData.mList;
		for (int i = 0; i < lGameData.Count; i++) {
			GL14HinderData mHinderData = lGameData [i];
			// Names saved from instances may carry Unity's "(Clone)" suffix; stripping it lets the
			// lookup below find the prefab, which throws if the name is not registered.
			mHinderData.name= mHinderData.name.Replace ("(Clone)", string.Empty);
			GameObject m_par = (GameObject)Instantiate( Something[ mHinderData.name] ) as GameObject;
			m_par.name = mHinderData.name;
			m_par.transform.parent = m_LevelRoot;
			m_par.transform.position = mHinderData.localpos;
			// Each placed obstacle gets a trigger box so Physics2D.OverlapPoint can pick it up
			// again in HandlePickup.
			BoxCollider2D box = m_par.AddComponent<BoxCollider2D>();
			box.isTrigger = true;
		}
	}
	private void Update()
	{
		// While the data window is open, keys and clicks go to the window, not to level editing.
		if (GL14TestLevel.IsShowDataWindows ()) {
			return;
		}
		HandleSaveData ();
		// A click consumed by pickup must not also reach HandleLevel, where the same click would
		// drop the picked object at once.
		if (HandlePickup())
			return;
		HandleLevel();
		HandleCamera();
	}
	private bool HandleSaveData()
	{
		if (!Input.GetKeyDown(KeyCode.S))
			return false;
		List<GL14HinderData> mGameData = new List<GL14HinderData> ();
		// Saves every direct child of the level root; anything parented there becomes part of the
		// layout.
		for(int i=0,max=m_LevelRoot.childCount;i<max;i++){
			Transform trans = m_LevelRoot.GetChild(i);
			GL14HinderData mHinder = new GL14HinderData();
			mHinder.name = trans.name;
			mHinder.localpos = trans.localPosition;
			mGameData.Add(mHinder);
		}
		this.mGameData.mList = mGameData;
		GL14DataHandle.StorageXML (this.mGameData);
		if (Debug.isDebugBuild) {
			Debug.Log ("SaveData Complete!!!");
		}
		GL14TestLevel.MSG ("已经保存数据!");
		return true;
	}
	bool m_isKeyE = false;
	Transform m_mouseRoot;
	Transform m_LevelRoot;


	Vector3 MousePosition
	{
		get{
			return Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}

	bool HandlePickup()
	{
		// Only picks when nothing is held, so the click that drops a held object is left to
		// HandleLevel.
		if (m_isKeyE || m_mouseRoot)
			return false;
		if (!Input.GetMouseButtonDown(0))
			return false;
		Collider2D collider = Physics2D.OverlapPoint(this.MousePosition);
		if (collider && Something.ContainsKey(collider.name))
		{
			Debug.Log("Hit ... " + collider.name);
			 m_isKeyE = true;
			m_mouseRoot = collider.transform;
		}
		// Returns true for any click, even on empty space, so HandleLevel skips this frame.
		return true;
	}
	Vector3 m_PreCameraPos = Vector3.zero;
	private void HandleCamera()
	{
		// Q moves two units left and is clamped; W moves right with no upper limit.
		if (Input.GetKeyDown (KeyCode.Q)) {
			mainCamera.position += Vector3.left * 2;
			ClampCameraPosition();
		}
		if (Input.GetKeyDown (KeyCode.W)) {
			mainCamera.position += Vector3.right * 2;
		}
		if (Input.GetKeyDown (KeyCode.Space)) {
			m_PreCameraPos = MousePosition;
		}
		if(Input.GetKey(KeyCode.Space))
		{	
			Vector3 tcur = MousePosition;
			Vector3 roll = tcur - m_PreCameraPos;
			// Resampled after the move, so each frame pans by the mouse delta since the last
			// frame, halved, and only along x.
			m_PreCameraPos = MousePosition;
			roll.z = 0;
			roll.y = 0;
			mainCamera.position += roll * 0.5f;
			ClampCameraPosition();
		}
		if(Input.GetAxis("Mouse ScrollWheel") != 0)
		{
			mainCamera.position -= Vector3.right * Input.GetAxis("Mouse ScrollWheel") * 2;
			ClampCameraPosition();
		}
	}

	void ClampCameraPosition ()
	{
		// Keeps the camera from scrolling left of x = 0, the level start.
		if (mainCamera.position.x < 0) {
			mainCamera.position = new Vector3 (0, mainCamera.position.y, mainCamera.position.z);
		}
	}

	private void HandleLevel()
	{
		if (Input.GetKeyDown (KeyCode.R) || Input.GetKeyDown (KeyCode.E))
		{
			// R and E both spawn the next or previous prefab under the mouse; the held one is
			// replaced.
			if(!m_isKeyE)
			{
				m_isKeyE = true;
				ChangedE(Input.GetKeyDown(KeyCode.E) ? -1 : 1);
			}
			else
			{
				ChangedE(Input.GetKeyDown(KeyCode.E) ? -1 : 1);
			}

		}
		// Left click while holding drops the object where it is.
		if(Input.GetMouseButtonDown(0) && m_isKeyE && m_mouseRoot)
		{
			m_isKeyE = false;
			m_mouseRoot = null;
		}
		// Right click deletes the held object.
		if (Input.GetMouseButtonDown (1)) {
			m_isKeyE = false;
			if(m_mouseRoot)
				Destroy(m_mouseRoot.gameObject);
			m_mouseRoot = null;
		}
		updateE();
	}


	private void updateE()
	{
		if (!m_isKeyE)
			return;
		if (m_mouseRoot) {
			Vector3 position = MousePosition ;
			position.z = m_mouseRoot.position.z;
			// Background pieces listed in m_DontMoveY keep their height and slide only
			// horizontally.
			if(m_DontMoveY.Contains(m_mouseRoot.name))
			{
				position.y = m_mouseRoot.position.y;
			}
			
			m_mouseRoot.position = position;
		}
	}
	int Point = 0;
	void ChangedE(int step)
	{
		Point += step;
		// Wraps within 1..Length-1, skipping index 0; with Length 5, stepping past 4 gives 1 and
		// below 1 gives 4.
		Point = Point > m_Res.Length-1 ? 1 : Point;
		Point = Point < 1 ? m_Res.Length - 1 : Point;
		if (m_mouseRoot)
			Destroy(m_mouseRoot.gameObject);
		m_mouseRoot = ((GameObject)Instantiate(m_Res[Point])as GameObject).transform;
		m_mouseRoot.name = m_Res[Point].name;
		m_mouseRoot.parent = m_LevelRoot;
		BoxCollider2D box = m_mouseRoot.gameObject.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
	}
}
