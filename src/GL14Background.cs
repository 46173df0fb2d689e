/*
 * Builds the scrolling scene from XML data and scrolls its three layers left at separate speeds
 * until the tree reaches the screen. Awake builds the level and finds the Tree and Flower markers
 * under the close layer, and Start reads half the screen width and broadcasts the bird's jump
 * force. A reset event returns every layer to local x 0.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 主角活动范围 
/// </summary>
public class GL14Background : GL14Base
{
    public Transform m_Third;
    public Transform m_Prospect;
    public Transform m_CloseRange;
    public TextAsset m_textAsset;
    public GameObject[] m_Res;
    //
    private Transform m_BeginTransform;
    private Transform m_EndTransform;
    private float halfScreenWidth;
    //
    private GL14Data mGameData;
    //
    public bool OnSpeedScroll(float speed)
    {
        // Scrolling stops once the tree's x falls below half the screen width; false tells the
        // caller the background no longer moves.
        if (0 > m_EndTransform.position.x - halfScreenWidth)
            return false;
        m_CloseRange.position += Vector3.left * Time.smoothDeltaTime * mGameData.mSpeed1;
        m_Prospect.position += Vector3.left * Time.smoothDeltaTime * mGameData.mSpeed2;
        m_Third.position += Vector3.left * Time.smoothDeltaTime * mGameData.mSpeed3;
        return true;
    }
    public Vector3 getFlowerAnchor()
    {
        // Converts a fixed offset in the Flower's local space into a world point.
        return m_BeginTransform.TransformPoint(new Vector3(0.7f, 1.64f, 0.0f));
    }
    public Vector3 getTreeAnchor()
    {
        return m_EndTransform.TransformPoint(new Vector3(-2.51f, 0.33f, 0.0f));
    }
    protected override void Awake()
    {
        base.Awake();
        InitLevel();
        // Find succeeds only if InitLevel created objects named Tree and Flower from the data.
        m_EndTransform = m_CloseRange.Find("Tree");
        m_BeginTransform = m_CloseRange.Find("Flower");
    }
    protected override void Start()
    {
        base.Start();
        halfScreenWidth = IWCamera.Instance.HalfWidth;
        Broadcast(EventID.ID_Game_SetJumpForce, mGameData.birdForce);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        AddListener(EventID.ID_Game_Reset, OnEventGameReset);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        RemoveListener(EventID.ID_Game_Reset, OnEventGameReset);
    }
    protected override void OnEventGameReset(IWGameEvent T)
    {
        var nPos = m_CloseRange.localPosition;
        nPos.x = 0;
        m_CloseRange.localPosition = nPos;

        nPos = m_Prospect.localPosition;
        nPos.x = 0;
        m_Prospect.localPosition = nPos;

        nPos = m_Third.localPosition;
        nPos.x = 0;
        m_Third.localPosition = nPos;
    }
    private void InitLevel()
    {
        Dictionary<string, string> closeRangeNames = new Dictionary<string, string>();
        closeRangeNames.Add("Stump01", "Stump01");
        closeRangeNames.Add("Stump02", "Stump01");
        closeRangeNames.Add("Stump03", "Stump01");
        closeRangeNames.Add("Stump04", "Stump01");
        closeRangeNames.Add("Tree", "Stump01");
        closeRangeNames.Add("Flower", "Stump01");

        Dictionary<string, string> thirdNames = new Dictionary<string, string>();
        thirdNames.Add("Cloud01", "Cloud01");
        thirdNames.Add("Cloud02", "Cloud01");

        Dictionary<string, GameObject> resList = new Dictionary<string, GameObject>();
        // Resources are keyed by name; two entries with the same name make Add throw.
        for (int i = m_Res.Length; i-- > 1;)
        {
            resList.Add(m_Res[i].name, m_Res[i]);
        }

        mGameData = GL14DataHandle.LoadXML(m_textAsset);
        if (null == mGameData)
            mGameData = new GL14Data();

        var gameDataList = mGameData.mList;

        for (int i = 0; i < gameDataList.Count; ++i)
        {
            var data = gameDataList[i];
            // Any data name missing from resList throws KeyNotFoundException.
            GameObject go = Instantiate(resList[data.name]) as GameObject;
            go.name = data.name;
            // Only the keys decide the layer; anything not named for the close or third layer goes
            // to the prospect layer.
            if (closeRangeNames.ContainsKey(data.name))
            {
                go.transform.parent = m_CloseRange;
            }
            else if (thirdNames.ContainsKey(data.name))
            {
                go.transform.parent = m_Third;
            }
            else
            {
                go.transform.parent = m_Prospect;
            }
            // Setting position after parenting treats localpos as a world position.
            go.transform.position = data.localpos;
        }
    }
}
