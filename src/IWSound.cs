using UnityEngine;
using System;

/// <summary>
/// These are static wrappers that each play one clip through SCSound.Single by name. Several cues
/// share one clip, so replacing a clip file changes every cue that uses it.
/// </summary>
public class IWSound : SCSound
{
	public IWSound()
	{
	}

	/// <summary>
	/// The clip names passed to Play below carry no folder part. This sets SCSound.defaultPath to
	/// "Sound/".
	/// </summary>
	public static void OnInitScript()
	{
		if (SCSound.Single != null)
		{
		}

		SCSound.defaultPath = "Sound/";
	}

	#region 工具功能

	/// <summary>
	/// 工具统一BGM
	/// 开始
	/// </summary>
	public static void main_kaishi()
	{
		SCSound.Single.Play("BF_001");
	}

	/// <summary>
	/// 工具统一BGM
	/// 家长弹出
	/// </summary>
	public static void main_jiazhang_tanchu()
	{
		SCSound.Single.Play("BF_002");
	}

	/// <summary>
	/// 工具统一BGM
	/// 翻页
	/// </summary>
	public static void book_fanye()
	{
		SCSound.Single.Play("BF_003");
	}

	/// <summary>
	/// 工具统一BGM
	/// 返回
	/// </summary>
	public static void book_fanhui()
	{
		SCSound.Single.Play("BF_004");
	}

	#endregion

	#region 第1关听蝴蝶扑翅膀声音

	/// <summary>
	/// 1 蝴蝶飞舞 const(持续音效)
	/// </summary>
	public static void one_hudie_feiwu()
	{
		// BF_005 also plays for the flying cues in levels 2, 4, 11 and 15.
		SCSound.Single.Play("BF_005");
	}

	/// <summary>
	/// 1 风车转动 盘旋(持续音效)
	/// </summary>
	public static void one_fengche_zhuandong()
	{
		SCSound.Single.Play("BF_006");
	}

	#endregion

	#region 第2关听花朵变化的声音

	/// <summary>
	/// 2 蝴蝶1飞舞 const(持续音效)
	/// </summary>
	public static void two_hudieA_feiwu()
	{
		SCSound.Single.Play("BF_005");
	}

	/// <summary>
	/// 2 蝴蝶2飞舞 const(持续音效)
	/// </summary>
	public static void two_hudieB_feiwu()
	{
		SCSound.Single.Play("BF_005");
	}

	/// <summary>
	/// 2 花朵点击
	/// </summary>
	public static void two_huaduo_dianji()
	{
		// BF_009 is shared with four_huaduo_dianji and peidui_huaduo_dianji.
		SCSound.Single.Play("BF_009");
	}

	#endregion 

	#region 第3关听蝴蝶触角扇翅膀声音

	/// <summary>
	/// 3 蝴蝶触角飘动
	/// </summary>
	public static void three_hudie_chujiao()
	{
		SCSound.Single.Play("BF_021");
	}

	/// <summary>
	/// 3 蝴蝶扇翅膀
	/// </summary>
	public static void three_hudie_chiban()
	{
		SCSound.Single.Play("BF_020");
	}

	#endregion 

	#region 第4关听花朵变化的声音

	/// <summary>
	/// 4 蝴蝶飞舞 const(持续音效)
	/// </summary>
	public static void foue_hudie_feiwu()
	{
		SCSound.Single.Play("BF_005");
	}

	/// <summary>
	/// 4 花朵点击
	/// </summary>
	public static void four_huaduo_dianji()
	{
		SCSound.Single.Play("BF_009");
	}

	#endregion

	#region 第5关化茧面成蝶

	/// <summary>
	/// 5 蝴蝶扑腾声
	/// </summary>
	public static void five_hudie_chanluan()
	{
		SCSound.Single.Play("BF_014");
	}
	#endregion

	#region 第6关听虫子爬行的声音

	/// <summary>
	/// 6 虫子爬行声音
	/// </summary>
	public static void six_chongzi_dianji()
	{
		SCSound.Single.Play("BF_015");
	}

	#endregion 

	#region 第7关认识虫子的特征

	/// <summary>
	/// 7 虫子爬行声
	/// </summary>
	public static void seven_chongzi_dianji()
	{
		SCSound.Single.Play("BF_016");
	}

	#endregion

	#region 第8关和虫子一起跳舞

	/// <summary>
	/// 8 小虫跳舞开始
	/// </summary>
	public static void eight_yong_yaohuang()
	{
		SCSound.Single.Play("BF_017");
	}

	/// <summary>
	/// 8 小虫跳舞喇叭.MP3
	/// </summary>
	public static void eight_chongzi_dianji()
	{
		SCSound.Single.Play("BF_018");
	}

	#endregion

	#region 第9关听蝴蝶卵孵化时的声音

	/// <summary>
	/// 9 蝴蝶扇翅膀声
	/// </summary>
	public static void nine_hudieA_dianji()
	{
		// BF_010 is shared by nine_hudieA_dianji, nine_hudieB_dianji and twelve_hudie_feiwu.
		SCSound.Single.Play("BF_010");
	}

	/// <summary>
	/// 9 蝴蝶扇翅膀声
	/// </summary>
	public static void nine_hudieB_dianji()
	{
		SCSound.Single.Play("BF_010");
	}

	/// <summary>
	/// 9 滴滴声
	/// </summary>
	public static void nine_hudieC_dianji()
	{
		SCSound.Single.Play("BF_012");
	}

	#endregion

	#region 第10关

	/// <summary>
	/// 10 
	/// </summary>
	public static void ten_hudie_dianji()
	{
		SCSound.Single.Play("BF_013");
	}

	#endregion

	#region 第11关

	/// <summary>
	/// 11
	/// </summary>
	public static void eleven_hudie_dianji()
	{
		SCSound.Single.Play("BF_005");
	}

	#endregion

	#region 第12关

	/// <summary>
	/// 12 蝴蝶真煽/节奏
	/// </summary>
	public static void twelve_hudie_zhenzha()
	{
		SCSound.Single.Play("BF_024");
	}

	/// <summary>
	/// 12 沙/飞碟
	/// </summary>
	public static void twelve_zhizhu_gongji()
	{
		SCSound.Single.Play("BF_025");
	}

	/// <summary>
	/// 12 shengli/哈哈长
	/// </summary>
	public static void twelve_hudie_feiwu()
	{
		SCSound.Single.Play("BF_010");
	}

	/// <summary>
	/// 12 xiyi gongji
	/// </summary>
	public static void twelve_xiyi_gongji()
	{
		SCSound.Single.Play("BF_027");
	}

	#endregion

	#region 第13关

	/// <summary>
	/// 13 蝴蝶触角飞舞
	/// </summary>
	public static void thirteen_hudie_dianji()
	{
		SCSound.Single.Play("BF_019");
	}

	#endregion

	#region 第14关

	/// <summary>
	/// 14	蝴蝶花朵翻页声
	/// </summary>
	public static void fourteen_hudie_dianji()
	{
		SCSound.Single.Play("BF_011");
	}

	#endregion

	#region 第15关

	/// <summary>
	/// 15 汽车开过
	/// </summary>
	public static void fifteen_qiche_dianji()
	{
		// BF_065 is also used by luoji_tishi and zhuangban_xiangji_tishi.
		SCSound.Single.Play("BF_065");
	}

	/// <summary>
	/// 15 两边蝴蝶触碰声
	/// </summary>
	public static void fifteen_liangbianhudie_dianji()
	{
		SCSound.Single.Play("BF_008");
	}

	/// <summary>
	/// 15 中间蝴蝶触碰声
	/// </summary>
	public static void fifteen_zhongjianghudie_dianji()
	{
		SCSound.Single.Play("BF_005");
	}

	/// <summary>
	/// 公蝉出生
	/// </summary>
	public static void fifteen_gongchan_dianji()
	{
		SCSound.Single.Play("BF_033");
	}

	#endregion 

	#region 拼图

	/// <summary>
	/// 拼图 拼图块进入 
	/// </summary>
	public static void pingtu_pingtukuai_jinru()
	{
		SCSound.Single.Play("BF_034");
	}

	/// <summary>
	/// 拼图 拼图块出末尾
	/// </summary>
	public static void pingtu_pingtukuai_chumo()
	{
		SCSound.Single.Play("BF_035");
	}

	/// <summary>
	/// 拼图 拼图块送开出末尾
	/// </summary>
	public static void pingtu_pingtukuai_songkaichumo()
	{
		SCSound.Single.Play("BF_036");
	}

	/// <summary>
	/// 拼图 拼图块方向
	/// </summary>
	public static void pingtu_pingtukuai_fanghao()
	{
		SCSound.Single.Play("BF_037");
	}

	/// <summary>
	/// 拼图 特效阶段性
	/// </summary>
	public static void pingtu_texiao_jieduanxing()
	{
		SCSound.Single.Play("BF_038");
	}

	/// <summary>
	/// 拼图 轻柱
	/// </summary>
	public static void pingtu_qingzhu()
	{
		// BF_039 backs every *_qingzhu cue in the pingtu, peidui, eat, luoji, zhuangban, find and
		// bird sections.
		SCSound.Single.Play("BF_039");
	}
	#endregion

	#region 配对

	/// <summary>
	/// 配对 花朵变下一个时
	/// </summary>
	public static void peidui_huaduo_dianji()
	{
		SCSound.Single.Play("BF_009");
	}

	/// <summary>
	/// 配对 蝴蝶点击变
	/// </summary>
	public static void peidui_hudie_dianji()
	{
		SCSound.Single.Play("BF_041");
	}

	/// <summary>
	/// 配对 蝴蝶点击变 对
	/// </summary>
	public static void peidui_hudie_peidui()
	{
		SCSound.Single.Play("BF_042");
	}

	/// <summary>
	/// 配对 蝴蝶全对 照片翻动
	/// </summary>
	public static void peidui_zhaopian_xuanzhuan()
	{
		SCSound.Single.Play("BF_043");
	}

	/// <summary>
	/// 配对 轻柱
	/// </summary>
	public static void peidui_qingzhu()
	{
		SCSound.Single.Play("BF_039");
	}
	#endregion

	#region 吃

	/// <summary>
	/// 吃 虫子变长时
	/// </summary>
	public static void eat_chongzi_dengchang()
	{
		SCSound.Single.Play("BF_007");
	}

	/// <summary>
	/// 吃虫子点击吃时
	/// </summary>
	public static void eat_chongzi_chi(GameObject g)
	{
		// This is the only cue that passes a GameObject along with the clip name to Play.
		SCSound.Single.Play("BF_045", g);
	}

	/// <summary>
	/// 吃变大
	/// </summary>
	public static void eat_chongzi_dage()
	{
		SCSound.Single.Play("BF_046");
	}

	/// <summary>
	/// 吃虫子遍大
	/// </summary>
	public static void eat_chongzi_bianda()
	{
		SCSound.Single.Play("BF_047");
	}

	/// <summary>
	/// 吃
	/// </summary>
	public static void eat_chongzi_chibao()
	{
		SCSound.Single.Play("BF_048");
	}

	/// <summary>
	/// 吃虫子变 yong
	/// </summary>
	public static void eat_chongzi_bianyong()
	{
		SCSound.Single.Play("BF_049");
	}

	/// <summary>
	/// 吃yong 蝉变成蝴蝶 点击
	/// </summary>
	public static void eat_yong_dianji()
	{
		// BF_050 is shared with luoji_hudie_dianji.
		SCSound.Single.Play("BF_050");
	}

	/// <summary>
	/// 吃yong 蝉变成蝴蝶 化蝶
	/// </summary>
	public static void eat_yong_huadie()
	{
		SCSound.Single.Play("BF_051");
	}

	/// <summary>
	/// 吃hudie xiao 
	/// </summary>
	public static void eat_hudie_xiao()
	{
		SCSound.Single.Play("BF_052");
	}

	/// <summary>
	/// 吃 轻柱
	/// </summary>
	public static void eat_qingzhu()
	{
		SCSound.Single.Play("BF_039");
	}
	#endregion

	#region 落
	/// <summary>
	/// 落 提示 前一次成功后的声音
	/// </summary>
	public static void luoji_tishi()
	{
		SCSound.Single.Play("BF_065");
	}

	/// <summary>
	///  落自身 变大
	/// </summary>
	public static void luoji_bian()
	{
		SCSound.Single.Play("BF_055");
	}

	/// <summary>
	/// 落 蝴蝶点击
	/// </summary>
	public static void luoji_hudie_dianji()
	{
		SCSound.Single.Play("BF_050");
	}

	/// <summary>
	/// 落位置 轻柱
	/// </summary>
	public static void luoji_qingzhu()
	{
		SCSound.Single.Play("BF_039");
	}

	#endregion

	#region 装饰

	/// <summary>
	/// 装饰 蛋/翅膀点击
	/// </summary>
	public static void zhuangban_dan_dianji()
	{
		SCSound.Single.Play("BF_058");
	}

	/// <summary>
	/// 装饰 蛋 裂开声
	/// </summary>
	public static void zhuangban_dan_liekai()
	{
		SCSound.Single.Play("BF_059");
	}

	/// <summary>
	/// 装饰 颜色翅膀涂色
	/// </summary>
	public static void zhuangban_yanse_xuanqu()
	{
		// BF_060 is shared with zhuangban_daoju_xuanqu.
		SCSound.Single.Play("BF_060");
	}

	/// <summary>
	/// 装饰 勾 点击
	/// </summary>
	public static void zhuangban_gou_dianji()
	{
		SCSound.Single.Play("BF_061");
	}

	/// <summary>
	/// 装饰 道具
	/// </summary>
	public static void zhuangban_daoju_diru()
	{
		SCSound.Single.Play("BF_062");
	}

	/// <summary>
	/// 装饰 道具 选取
	/// </summary>
	public static void zhuangban_daoju_xuanqu()
	{
		SCSound.Single.Play("BF_060");
	}

	/// <summary>
	/// 装饰 相机 出现
	/// </summary>
	public static void zhuangban_xiangji_chuxian()
	{
		SCSound.Single.Play("BF_064");
	}

	/// <summary>
	/// 装饰 相机 tishi
	/// </summary>
	public static void zhuangban_xiangji_tishi()
	{
		SCSound.Single.Play("BF_065");
	}

	/// <summary>
	/// 装饰 相机 照相
	/// </summary>
	public static void zhuangban_xiangji_zhaoxiang()
	{
		SCSound.Single.Play("BF_066");
	}

	/// <summary>
	/// 装饰 照片 旋转
	/// </summary>
	public static void zhuangban_zhaopian_xuanzhuan()
	{
		SCSound.Single.Play("BF_067");
	}

	/// <summary>
	/// 装饰 轻柱
	/// </summary>
	public static void zhuangban_qingzhu()
	{
		SCSound.Single.Play("BF_039");
	}
	#endregion

	#region 寻找
	/// <summary>
	///  查找 翘翘板
	/// </summary>
	public static void find_qiaoqiaoban()
	{
		SCSound.Single.Play("BF_069");
	}

	/// <summary>
	/// 查找 鸟的瞬间
	/// </summary>
	public static void find_niao()
	{
		SCSound.Single.Play("BF_070");
	}
	
	public static void find_dianji()
	{
		SCSound.Single.Play("BF_071");
	}

	public static void find_zhaodaohudie_A()
	{
		SCSound.Single.Play("BF_072");
	}

	public static void find_zhaodaohudie_B()
	{
		SCSound.Single.Play("BF_073");
	}

	public static void find_zhaodaohudie_C()
	{
		SCSound.Single.Play("BF_074");
	}

	public static void find_qingzhu()
	{
		SCSound.Single.Play("BF_039");
	}
	#endregion

	#region 接鸟的蛋
	/// <summary>
	/// 鸟出现喳喳
	/// </summary>
	public static void bird_dengchang()
	{
		SCSound.Single.Play("BF_076");
	}
	/// <summary>
	/// 小鸟点击，啾啾
	/// </summary>
	public static void bird_dianji()
	{
		SCSound.Single.Play("BF_077");
	}
	/// <summary>
	/// 小鸟碰撞，咚
	/// </summary>
	public static void bird_pengzhuang()
	{
		SCSound.Single.Play("BF_078");
	}
	/// <summary>
	/// 失败简短的叮当声
	/// </summary>
	public static void bird_shibai()
	{
		SCSound.Single.Play("BF_079");
	}
	/// <summary>
	/// 嗝
	/// </summary>
	public static void bird_guli_1()
	{
		// The three guli cues use separate clips, BF_080 to BF_082, one per step of the effect.
		SCSound.Single.Play("BF_080");
	}
	/// <summary>
	/// 嗝，重复多次
	/// </summary>
	public static void bird_guli_2()
	{
		SCSound.Single.Play("BF_081");
	}
	/// <summary>
	/// 嗝，音量最大，重复多次
	/// </summary>
	public static void bird_guli_3()
	{
		SCSound.Single.Play("BF_082");
	}
	/// <summary>
	/// 成功的音符，伴随嗝
	/// </summary>
	public static void bird_shengli()
	{
		SCSound.Single.Play("BF_083");
	}
	/// <summary>
	/// 轻柱，略柔和
	/// </summary>
	public static void bird_qingzhu()
	{
		SCSound.Single.Play("BF_039");
	}
	#endregion
	/// <summary>
	/// There is one clip per section, BF_085 to BF_092, in the same order as the sections above:
	/// main, pingtu, peidui, eat, luoji, zhuangban, find, bird.
	/// </summary>
	public static void main()
	{
		SCSound.Single.Play("BF_085");
	}
	public static void pingtu()
	{
		SCSound.Single.Play("BF_086");
	}
	public static void peidui()
	{
		SCSound.Single.Play("BF_087");
	}
	public static void eat()
	{
		SCSound.Single.Play("BF_088");
	}
	public static void luoji()
	{
		SCSound.Single.Play("BF_089");
	}
	public static void zhuangban()
	{
		SCSound.Single.Play("BF_090");
	}
	public static void find()
	{
		SCSound.Single.Play("BF_091");
	}
	public static void bird()
	{
		SCSound.Single.Play("BF_092");
	}
}
