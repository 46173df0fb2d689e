/*
 * Gives GL09 objects event ids taken from GL09_ID, and a Broadcast overload that takes the ID
 * enum.
 */
using UnityEngine;
using System;
/// <summary>
/// G l09_ base.
/// </summary>
public class GL09_Base : GL13_Base 
{
	// Event names, joined to GL09_ID.
	public const int ID_Begin_GameInit = GL09_ID.Init;
	public const int ID_Input_OnTouch = GL09_ID.Input;
	public const int ID_Input_Out = GL09_ID.OpenInput;
	public const int ID_Input_Over = GL09_ID.CloseInput;
	public const int ID_Input_OneComplete = GL09_ID.CompleteOneStage;
	public const int ID_Game_CameraShow = GL09_ID.BeginNextStage;
	public const int ID_Game_CheckJudgeAll = GL09_ID.CompleteOne;
	public const int ID_Game_EffectShow = GL09_ID.GameEffect01;
	public const int ID_Game_Complete = GL09_ID.Complete;

	/// <summary>
	/// These values repeat the constants above: ID_Input_Position equals ID_Input_OnTouch,
	/// ID_Banndin_To_Box equals ID_Game_CheckJudgeAll, and ID_Combine_Box equals
	/// ID_Game_EffectShow.
	/// </summary>
	public enum ID
	{
		ID_Input_Position = GL09_ID.Input,
		ID_Banndin_To_Box = GL09_ID.CompleteOne,
		ID_Combine_Box = GL09_ID.GameEffect01
	}

	protected void Broadcast(ID ID, params object[] parameters)
	{
		base.Broadcast((int)ID, parameters);
	}
}
/// <summary>
/// G 比较麻烦----------连接单例 l09_ base.
/// </summary>
public class GL09_Base<T>:GL09_Base  where T:GL09_Base
{
	/// <summary>
	/// Holds the last instance of T whose Awake ran; it is null before that, or when the object is
	/// not a T.
	/// </summary>
	private static T m_single;
	public static T Single{get{return m_single;}}

	protected override void Awake()
	{
		base.Awake ();
		m_single = this as T;
	}
}
