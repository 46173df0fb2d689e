/*
 * Runs an in-game level editor that rebuilds the saved obstacles under the Level root at start,
 * then reads keys and mouse each frame to spawn, pick up, drag, delete and save them and to pan
 * the camera. Update runs HandleSaveData, then HandlePickup, and only if pickup did not take the
 * click, HandleLevel and HandleCamera. All of this is skipped while GL14TestLevel shows its data
 * window. m_isHolding and m_mouseRoot together track the one obstacle following the cursor. Saving
 * replaces mGameData's obstacle list and keeps its speed and force values.
 */
using UnityEngine;
using System.Collections.Generic;

public class GL14Editor : GL14Base<GL14Editor>
{
	/// <summary>
	/// Prefab names key m_PrefabsByName, so loaded obstacles and clicked colliders are matched by
	/// name.
	/// </summary>
	public GameObject[] m_Res;
	private Dictionary<string, GameObject> m_PrefabsByName = new Dictionary<string, GameObject>();
	private List<string> m_DontMoveX;
	/// <summary>
	/// Obstacles named here keep their y while dragged, so they slide only sideways.
	/// </summary>
	private List<string> m_DontMoveY;
	private  Transform mainCamera;
	[System.NonSerialized]
	[HideInInspector]
	public GL14Data mGameData = null; // 保存

	protected override void Start()
	{
		base.Start();
		int len = m_Res.Length;
		// Walks down to index 1 only, so m_Res[0] is never registered or offered by SpawnPrefab;
		// every other prefab name must be unique or Add throws.
		while(len-- > 1){
			m_PrefabsByName.Add(m_Res[len].name,m_Res[len]);
		}
		// A leading slash makes Find match only a root object named Level; if there is none,
		// .transform throws.
		m_LevelRoot = GameObject.Find("/Level").transform;
		mainCamera = Camera.main.transform;
		m_DontMoveY = new List<string>(){"BG01_ol","BG01_ul","BG02_ol","BG02_ul"}; 

		// 加载XML
		mGameData = GL14DataHandle.LoadXML ();
		// When nothing was loaded, fresh data gets these default speeds and bird force.
		if (null == mGameData) {
			mGameData = new GL14Data();
			mGameData.birdForce = 150f;
			mGameData.mSpeed1 = 1f;
			mGameData.mSpeed2 = 0.6f;
			mGameData.mSpeed3 = 0.36f;
		}
		List<GL14HinderData> lGameData = mGameData.mList;
		for (int i = 0; i < lGameData.Count; i++) {
			GL14HinderData hinderData = lGameData [i];
			// Drops the "(Clone)" suffix Unity adds, e.g. "Rock(Clone)" becomes "Rock", so the
			// lookup below finds the prefab; an unknown name throws KeyNotFoundException.
			hinderData.name= hinderData.name.Replace ("(Clone)", string.Empty);
			GameObject obstacle = (GameObject)Instantiate( m_PrefabsByName[ hinderData.name] );
			obstacle.name = hinderData.name;
			obstacle.transform.parent = m_LevelRoot;
			// Saving reads localPosition but this sets world position, so positions round-trip
			// only while Level has an identity transform.
			obstacle.transform.position = hinderData.localpos;
			// A trigger collider lets Physics2D.OverlapPoint in HandlePickup hit the obstacle
			// without physical collisions.
			BoxCollider2D box = obstacle.AddComponent<BoxCollider2D>();
			box.isTrigger = true;
		}
	}
	private void Update()
	{
		if (GL14TestLevel.IsShowDataWindows ()) {
			return;
		}
		HandleSaveData ();
		// Ending the frame here stops HandleLevel from seeing the same click and dropping the
		// object just picked up.
		if (HandlePickup())
			return;
		HandleLevel();
		HandleCamera();
	}
	private bool HandleSaveData()
	{
		if (!Input.GetKeyDown(KeyCode.S))
			return false;
		List<GL14HinderData> hinderList = new List<GL14HinderData> ();
		// Spawned objects are parented to Level as well, so one still held is saved too.
		for(int i=0,max=m_LevelRoot.childCount;i<max;i++){
			Transform trans = m_LevelRoot.GetChild(i);
			GL14HinderData hinder = new GL14HinderData();
			hinder.name = trans.name;
			hinder.localpos = trans.localPosition;
			hinderList.Add(hinder);
		}
		this.mGameData.mList = hinderList;
		GL14DataHandle.StorageXML (this.mGameData);
		if (Debug.isDebugBuild) {
			Debug.Log ("SaveData Complete!!!");
		}
		GL14TestLevel.MSG ("已经保存数据!");
		return true;
	}
	bool m_isHolding = false;
	Transform m_mouseRoot;
	Transform m_LevelRoot;


	Vector3 MousePosition
	{
		get{
			return Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}

	/// <summary>
	/// Returns true for any left click while nothing is held, even if it hits nothing, and Update
	/// then skips the rest of the frame.
	/// </summary>
	bool HandlePickup()
	{
		if (m_isHolding || m_mouseRoot)
			return false;
		if (!Input.GetMouseButtonDown(0))
			return false;
		Collider2D collider = Physics2D.OverlapPoint(this.MousePosition);
		// The collider's name is its GameObject name, which Start and SpawnPrefab set to a prefab
		// name, so only editor obstacles can be picked.
		if (collider && m_PrefabsByName.ContainsKey(collider.name))
		{
			Debug.Log("Hit ... " + collider.name);
			 m_isHolding = true;
			m_mouseRoot = collider.transform;
		}
		return true;
	}
	Vector3 m_PreCameraPos = Vector3.zero;
	private void HandleCamera()
	{
		if (Input.GetKeyDown (KeyCode.Q)) {
			// Q and W step 2 world units; only leftward moves need the clamp at x = 0.
			mainCamera.position += Vector3.left * 2;
			ClampCameraPosition();
		}
		if (Input.GetKeyDown (KeyCode.W)) {
			mainCamera.position += Vector3.right * 2;
		}
		if (Input.GetKeyDown (KeyCode.Space)) {
			// The press stores the start point; while Space is held, each frame pans by half the
			// horizontal mouse movement since the last frame.
			m_PreCameraPos = MousePosition;
		}
		if(Input.GetKey(KeyCode.Space))
		{	
			Vector3 roll = MousePosition - m_PreCameraPos;
			m_PreCameraPos = MousePosition;
			roll.z = 0;
			roll.y = 0;
			mainCamera.position += roll * 0.5f;
			ClampCameraPosition();
		}
		if(Input.GetAxis("Mouse ScrollWheel") != 0)
		{
			// Scrolling up moves the camera left: an axis value of 0.1 moves it 0.2 units.
			mainCamera.position -= Vector3.right * Input.GetAxis("Mouse ScrollWheel") * 2;
			ClampCameraPosition();
		}
	}

	void ClampCameraPosition ()
	{
		if (mainCamera.position.x < 0) {
			mainCamera.position = new Vector3 (0, mainCamera.position.y, mainCamera.position.z);
		}
	}

	private void HandleLevel()
	{
		// R steps forward and E back through the prefabs, and each press replaces any held object
		// with a new one.
		if (Input.GetKeyDown (KeyCode.R) || Input.GetKeyDown (KeyCode.E))
		{
			if(!m_isHolding)
			{
				m_isHolding = true;
				SpawnPrefab(Input.GetKeyDown(KeyCode.E) ? -1 : 1);
			}
			else
			{
				SpawnPrefab(Input.GetKeyDown(KeyCode.E) ? -1 : 1);
			}

		}
		// A left click while holding drops the object where it is, still under Level.
		if(Input.GetMouseButtonDown(0) && m_isHolding && m_mouseRoot)
		{
			m_isHolding = false;
			m_mouseRoot = null;
		}
		// A right click destroys the held object, whether it was just spawned or picked from the
		// level.
		if (Input.GetMouseButtonDown (1)) {
			m_isHolding = false;
			if(m_mouseRoot)
				Destroy(m_mouseRoot.gameObject);
			m_mouseRoot = null;
		}
		MoveHeldToMouse();
	}


	private void MoveHeldToMouse()
	{
		if (!m_isHolding)
			return;
		if (m_mouseRoot) {
			Vector3 position = MousePosition ;
			position.z = m_mouseRoot.position.z;
			if(m_DontMoveY.Contains(m_mouseRoot.name))
			{
				position.y = m_mouseRoot.position.y;
			}
			
			m_mouseRoot.position = position;
		}
	}
	/// <summary>
	/// Starts at 0, so the first R gives index 1 and the first E wraps to the last prefab.
	/// </summary>
	int m_ResIndex = 0;
	void SpawnPrefab(int step)
	{
		m_ResIndex += step;
		// Keeps the index within 1..Length-1: with 4 prefabs, 3 + 1 = 4 wraps to 1, and 1 - 1 = 0
		// wraps to 3.
		m_ResIndex = m_ResIndex > m_Res.Length-1 ? 1 : m_ResIndex;
		m_ResIndex = m_ResIndex < 1 ? m_Res.Length - 1 : m_ResIndex;
		if (m_mouseRoot)
			Destroy(m_mouseRoot.gameObject);
		m_mouseRoot = ((GameObject)Instantiate(m_Res[m_ResIndex])).transform;
		// The name has no "(Clone)" suffix, so pickup and saving match it to its prefab.
		m_mouseRoot.name = m_Res[m_ResIndex].name;
		m_mouseRoot.parent = m_LevelRoot;
		BoxCollider2D box = m_mouseRoot.gameObject.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
	}
}
