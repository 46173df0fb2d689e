/*
 * Sequences the puzzles named in m_Pintu under the Game02 object. Awake attaches a G2Effect to the
 * object named G2Effect and, after a 0.5 second delay, starts the first puzzle. Each MSGComplete
 * adds a point and, after the effect sweep, starts the next puzzle, or runs the final celebration
 * once points reach the puzzle count.
 */
using UnityEngine;

public class GL02_Mgr : GL02_Base<GL02_Mgr>
{

    // 总的container
    private GameObject mGame02Root;

    // 游戏计数器
    private int game_Point;


    private int game_maxPoint;
    private string[] m_Pintu = new string[]
    {
        "Pintu1","Pintu2","Pintu3",
    };

    private GL02_BlockManager currentBlockManager;
    private G2Effect m_G2Effect;


    public void MSGComplete(GL02_BlockManager mgr)
    {
        game_Point++;

        if (m_G2Effect)
        {
            StartCoroutine(m_G2Effect.beginToPlay(OnBeginGame));
        }
        else
        {
            OnBeginGame();
        }
    }

    protected override void Awake()
    {
        base.Awake();
        mGame02Root = GameObject.Find("Game02");
        game_Point = 0;
        game_maxPoint = m_Pintu.Length;
        // typeof(G2Effect).Name is "G2Effect". GameObject.Find returns null when no active object
        // has that name, and AddComponent then throws.
        m_G2Effect = GameObject.Find(typeof(G2Effect).Name).AddComponent<G2Effect>();

        // 延迟操作,参考  个人的协程
        WaitGoToDoing(0.5f,() =>
            {
                OnBeginGame();
            });
    }

    private void OnBeginGame()
    {
        if (game_Point >= game_maxPoint)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("拼图游戏完成了");
            }
            IWGameFullScreenEffect.Holder(-1, null);
            IWSound.pingtu_qingzhu();
            return;
        }
        else
        {
            if (currentBlockManager)
            {
                currentBlockManager.OnExitSelf();
            }
            // game_Point indexes m_Pintu, so after two completions the third name is used; a third
            // completion makes game_Point 3, which takes the finishing branch instead.
            var puzzle = mGame02Root.transform.FindChild(m_Pintu[game_Point]);
            currentBlockManager = puzzle.gameObject.AddComponent<GL02_BlockManager>();
            currentBlockManager.OnEnterSelf(this);
        }


    }


}
