/*
 * Builds a three-state monster AI on FiniteStateMachine<Monster> and ticks it ten times when the
 * component starts. main001 registers wait, battle and chase states with their executors and makes
 * wait the default. It then adds five transitions, each gated by one condition keyed by the same
 * strings that MonsterStatesProcesser copies from Monster's static fields into the machine. The
 * executors change those static fields, so the values the processer reads move from tick to tick:
 * wait sets the target flag, battle counts targetHP down and chase closes distance2Target.
 */
using UnityEngine;

public class DemoTestFinite :MonoBehaviour
{

	#region 怪物状态机
	static readonly int STATE_WAIT = 0;
	
	static readonly int STATE_BATTLE = 1;
	
	static readonly int STATE_CHARSE = 2;
	#endregion
	
	#region 怪物AI状态机中可转换属性
	/// <summary>
	/// These key strings must stay identical in the processer's setBoolean/setInteger calls and in
	/// the conditions built in main001, since the two are paired only by string.
	/// </summary>
	static readonly string KEY_TARGET_EXIST = "tar";//boolean
	static readonly string KET_DISTANCE = "dis";//整型
	static readonly string KEY_TARGET_DEAD = "tarDead";//boolean
	#endregion
	
	/// <summary>
	/// Used with the less_equal token for chase-to-battle and with the more token for
	/// battle-to-chase.
	/// </summary>
	static readonly int ATTACK_RANGE = 300;
	
	
	
	
	
	void Start()
	{
		main001();
	}
	
	void Update ()
	{
		
	}
	
	// Use this for initialization
	public  void main001 ()
	{
		//State状态机
		FiniteStateMachine<Monster> monsterFSM = new FiniteStateMachine<Monster>(createStatesProcesser(), createOnStateChangeProcesser());
		
		////////////创建状态机的状态
		//增加状态STATE_WAIT
		FiniteState<Monster> stateWait = monsterFSM.addState(STATE_WAIT);
		//设置状态STATE_WAIT对象，处理器
		stateWait.setStateExecutor(new STATE_WAIT_EXEC());
		
		
		
		//增加状态STATE_BATTLE
		FiniteState<Monster> stateBattle = monsterFSM.addState(STATE_BATTLE);
		stateBattle.setStateExecutor(new STATE_BATTLE_EXEC());
		
		//上述增加了两种状态
		//追击状态
		FiniteState<Monster> stateCharge = monsterFSM.addState(STATE_CHARSE);
		stateCharge.setStateExecutor(new STATE_CHARSE_EXEC());
		
		
		////增加默认状态
		monsterFSM.setDefaultState(stateWait)//设置默认状态
		;
		
		//////状态机属性
		////wait到战斗
		FiniteStateTransaction<Monster> t1Transaction = monsterFSM.addTranscation(stateWait, stateBattle);
		t1Transaction.addCondition(new BoolCondition(KEY_TARGET_EXIST,true));
		//追击到战斗
		FiniteStateTransaction<Monster> t2Transaction = monsterFSM.addTranscation(stateCharge, stateBattle);
		// distance2Target starts at 800 and chase subtracts 250 per execute, so it runs 800, 550,
		// 300, 50, 0 and first reaches ATTACK_RANGE after two chase executions.
		t2Transaction.addCondition(new IntCondition(KET_DISTANCE,(int)CSLE.logictoken.less_equal,ATTACK_RANGE));
		//追击到待机
		FiniteStateTransaction<Monster> t3Transaction = monsterFSM.addTranscation(stateCharge, stateWait);
		t3Transaction.addCondition(new BoolCondition(KEY_TARGET_DEAD,true));
		
		FiniteStateTransaction<Monster> t4Transaction = monsterFSM.addTranscation(stateBattle, stateCharge);
		t4Transaction.addCondition(new IntCondition(KET_DISTANCE,(int)CSLE.logictoken.more,ATTACK_RANGE));
		
		FiniteStateTransaction<Monster> t5Transaction = monsterFSM.addTranscation(stateBattle, stateWait);
		// Battle decrements targetHP 3, 2, 1, 0 and clamps there, so the processer's targetHP == 0
		// test makes KEY_TARGET_DEAD true after three battle executions; the same key gates both
		// this transition and t3.
		t5Transaction.addCondition(new BoolCondition(KEY_TARGET_DEAD,true));
		
		
		// Every field Monster declares is static, so the processer and executors share one set of
		// values, and those values keep their changes if main001 runs again.
		Monster monster = new Monster();
		for(int i = 0;i < 10;i++)
		{
			// now and duration are 0 on every tick, and none of the shown processer or executor
			// code reads them.
			monsterFSM.tick(monster, 0, 0);
		}
		
	}
	
	public class Monster
	{
		///内部属性
		public static bool target = false;
		
		public static int distance2Target = 800;
		
		public static int targetHP = 3;
	}
	
	
	private static IOnFiniteStateChangeProcesser<Monster> createOnStateChangeProcesser()
	{
		return null;
	}
	
	
	//每一个State收集器，
	private static IFiniteStatesProcesser<Monster> createStatesProcesser()
	{
		return new MonsterStatesProcesser();
	}
	
	private class MonsterStatesProcesser:IFiniteStatesProcesser<Monster>
	{
		
		/// <summary>
		/// stateMachine状态机，进入hoster
		/// </summary>
		/// <param name="stateMachine">State machine.初始化时，进入状态一定是typeID = 0的状态。是状态机执行的第一个状态首先进入的状态</param>
		/// <param name="currentState">Current state.当前在处于的状态。主要的机制，当前状态不是进入状态时，会一直处于当前状态执行</param>
		/// <param name="hoster">Hoster.当前</param>
		/// <param name="now">Now.</param>
		/// <param name="duration">Duration.</param>
		public void process(FiniteStateMachine<Monster> stateMachine, FiniteState<Monster> currentState,
		                    Monster hoster, long now, int duration)
		{
			// Copies the static Monster values into the machine's keyed properties; the hoster
			// argument is not read.
			stateMachine.setBoolean(KEY_TARGET_EXIST, Monster.target);
			
			stateMachine.setBoolean(KEY_TARGET_DEAD, Monster.targetHP == 0);
			
			stateMachine.setInteger(KET_DISTANCE, Monster.distance2Target);
		}
	}
	
	
	//状态的类型和处理逻辑
	////////模拟数据关于状态和对应的属性进行处理
	class STATE_WAIT_EXEC:IFiniteStateExecutor<Monster>
	{
		public void onInit(FiniteStateMachine<Monster> stateMachine, Monster hoster, long now, int duration)
		{
			
		}
		
		public void execute(FiniteStateMachine<Monster> stateMachine, Monster hoster, long now, int duration)
		{
			Debug.Log("待机中");
			// Sets the flag that the processer publishes as KEY_TARGET_EXIST, the key the
			// wait-to-battle condition checks.
			Monster.target = true;
		}
	}
	
	class STATE_BATTLE_EXEC:IFiniteStateExecutor<Monster>
	{
		public void onInit (FiniteStateMachine<Monster> stateMachine, Monster hoster, long now, int duration)
		{
		}
		public void execute (FiniteStateMachine<Monster> stateMachine, Monster hoster, long now, int duration)
		{
			Debug.Log("战斗中, 目标剩余血量="+Monster.targetHP);
			Monster.targetHP--;
			// The clamp keeps targetHP at 0 once reached, so the processer's targetHP == 0 test
			// stays true on later battle ticks.
			if (Monster.targetHP < 0)
			{
				Monster.targetHP = 0;
			}
		}
	}
	
	class STATE_CHARSE_EXEC:IFiniteStateExecutor<Monster>
	{
		public void onInit (FiniteStateMachine<Monster> stateMachine, Monster hoster, long now, int duration)
		{
			
		}
		
		public void execute (FiniteStateMachine<Monster> stateMachine, Monster hoster, long now, int duration)
		{
			
			Monster.distance2Target-=250;
			// The clamp stops distance at 0 instead of going negative on the fourth chase step, 50
			// - 250.
			if (Monster.distance2Target < 0)
			{
				Monster.distance2Target = 0;
			}
			
			Debug.Log("追击中，距离="+Monster.distance2Target);
		}
	}
}
