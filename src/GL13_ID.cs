/*
 * Numbers the events that the butterfly scene's components broadcast and listen for, from 200 to
 * 206.
 */
using UnityEngine;

//蝴蝶事件编号
public class GL13_ID 
{
	public const int None = 200;

	public const int Init = 201;

	//点击屏幕事件向量位置vector3
	public const int Input = 202;

	//根据屏幕点的,查找特定蝴蝶string parameter
	public const int FindOne = 203;

	//飞干净了
	public const int CountFlyOut = 204;
    //全部飞干净了，开始演奏
    public const int GameCompleteEffect = 205;
    //没有点中蝴蝶，但是有效点击，显示特效
    public const int TouchNobutterWaveLight = 206;
}
