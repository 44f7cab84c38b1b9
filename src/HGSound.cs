/*
 * Maps game events to named sound clips and forwards playback to com_sound through a lazily
 * created shared instance. Each static sound_ helper plays one fixed clip name; the Play overloads
 * differ only in the second argument handed to com_sound, and Stop takes the same kind of number
 * the int overload receives. Several helpers in different scenes share a clip, such as Common_003
 * for every level pass.
 */
using UnityEngine;
using System;

public class HGSound
{
	public HGSound () {}

	static HGSound single = null;
	
	public static HGSound getSingleton () {
		return Single;
	}
	
	public static HGSound Single
	{
		get {
			// Created on first access; getSingleton and Single return this same object afterwards.
			if (single == null) {
				single = new HGSound();
			}
			return single;
		}
	}

	public void Play (string file, bool f = false) {
		com_sound.common_PlaySound (file, f);
	}

	public void Play (string file, GameObject f) {
		com_sound.common_PlaySound (file, f);
	}

	/// <summary>
	/// Callers here pair this with Stop using the same number: broom and windmill use 0 and 1, and
	/// seesawStop stops 0.
	/// </summary>
	public void Play (string file, int f) {
		com_sound.common_PlaySound (file, f);
	}

	public void Stop (int x) {
		com_sound.common_StopSound (x);
	}

	public void Play () {

	}

	#region CommonSound

	/// 返回
	public static void sound_util_return () {
		// Common_ clips are shared: the sound_tr_ and sound_gr_ helpers replay these same names
		// for clicks, passes and unlocks.
		Single.Play ("Common_001", false);
	}

	/// 关卡进入
	public static void sound_util_level () {
		Single.Play ("Common_002", false);
	}

	/// 过关
	public static void sound_util_pass () {
		Single.Play ("Common_003", false);
	}

	/// 单一解锁
	public static void sound_util_single () {
		Single.Play ("Common_004", false);
	}

	/// 双连解锁
	public static void sound_util_double () {
		Single.Play ("Common_005", false);
	}

	/// 常规按键
	public static void sound_util_click () {
		Single.Play ("Common_006", false);
	}

	/// 常规返回按键
	public static void sound_util_clickback () {
		Single.Play ("Common_007", false);
	}

	#endregion

	#region 载入界面

	/// 文本出现
	public static void sound_load_text () {
		Single.Play ("TY_title_001", false);
	}

	/// 按键显示
	public static void sound_load_showbtn () {
		Single.Play ("TY_title_002", false);
	}

	/// 按键
	public static void sound_load_clickbtn () {
		Single.Play ("TY_title_003", false);
	}

	#endregion

	#region 选择界面

	/// 选择按键
	public static void sound_load_select () {
		Single.Play ("TY_select_001", false);
	}

	#endregion

	#region 场景1

	#region 吹风音效
	/// 吹风音效
	public static void sound_weed_wind () {
		Single.Play ("TY_cc_001", false);
	}
	#endregion

	#region 打扫音效
	/// 打扫音效
	public static void sound_weed_broom () {
		// Uses number 0, which sound_weed_broomStop and also sound_sp_seesawStop pass to Stop.
		Single.Play ("TY_cc_002", 0);
	}

	public static void sound_weed_broomStop () {
		Single.Stop (0);
	}
	#endregion

	#region 清理音效
	/// 清理
	public static void sound_weed_dustpan () {
		Single.Play ("TY_cc_003", false);
	}
	#endregion

	#region 浇水音效
	/// 浇水
	public static void sound_weed_rain () {
		Single.Play ("TY_cc_004", false);
	}
	#endregion

	#region 露出
	/// 露出杂草
	public static void sound_weed_showgrass () {
		Single.Play ("TY_cc_005", false);
	}
	#endregion

	#region 过关
	/// 过关
	public static void sound_weed_pass () {
		// Plays the same clip as sound_util_pass.
		Single.Play ("Common_003", false);
	}

	#endregion

	#region 杂草杀死
	/// 杂草杀死
	public static void sound_weed_kill () {
		// Reuses the single-unlock clip Common_004, as sound_util_single and sound_tr_single do.
		Single.Play ("Common_004", false);
	}
	#endregion

	#region 道具
	/// 道具
	public static void sound_weed_eff () {
		// Same clip as the double-unlock helpers, Common_005.
		Single.Play ("Common_005", false);
	}
	#endregion

	#endregion

	#region 反击

	#region 乒乓球打中
	/// 乒乓球打中玻璃
	public static void sound_tr_hit () {
		// Each scene uses its own TY_ prefix for its unique clips and falls back to Common_ names
		// for shared ones.
		Single.Play ("TY_lj_001", false);
	}
	#endregion

	#region 单一
	/// 单一解锁
	public static void sound_tr_single () {
		Single.Play ("Common_004", false);
	}
	#endregion

	#region 双连
	/// 双连解锁
	public static void sound_tr_double () {
		Single.Play ("Common_005", false);
	}

	#endregion

	#region 常规按键
	/// 常规按键
	public static void sound_tr_click () {
		Single.Play ("Common_006", false);
	}

	/// 常规返回按键
	public static void sound_tr_clickback () {
		Single.Play ("Common_007", false);
	}
	#endregion

	#endregion

	#region 园艺

	/// 拿起延长号音效
	public static void sound_gr_seekinto (GameObject g) {
		// Passes g on to com_sound instead of the false flag used by the overload below.
		Single.Play ("TY_yy_001", g);
	}

	public static void sound_gr_seekinto () {
		Single.Play ("TY_yy_001", false);
	}

	/// 折弯延长音效
	public static void sound_gr_embank () {
		Single.Play ("TY_yy_002", false);
	}

	/// 放肥料音效
	public static void sound_gr_muck () {
		Single.Play ("TY_yy_003", false);
	}

	/// 浇水
	public static void sound_gr_watering () {
		Single.Play ("TY_yy_004", false);
	}

	/// 植物长出
	public static void sound_gr_growing () {
		Single.Play ("TY_yy_005", false);
	}

	/// 虫子出现
	public static void sound_gr_showinsect () {
		Single.Play ("TY_yy_006", false);
	}

	/// <summary>
	/// Same clip as sound_gr_showinsect(), with g passed to com_sound.
	/// </summary>
	public static void sound_gr_showinsect (GameObject g) {
		Single.Play ("TY_yy_006", g);
	}

	/// 喷虫 + 虫子死亡
	public static void sound_gr_kill () {
		Single.Play ("TY_yy_007", false);
	}

	/// 过关
	public static void sound_gr_pass () {
		Single.Play ("Common_003", false);
	}

	/// 常规按键
	public static void sound_gr_click () {
		Single.Play ("Common_006", false);
	}

	/// 道具
	public static void sound_gr_eff () {
		Single.Play ("Common_005", false);
	}

	#endregion

	#region 运动

	#region 跷跷板

	public static void sound_sp_seesaw () {
		Single.Play ("TY_yd_001", false);
	}

	/// <summary>
	/// Same clip as the parameterless overload but with a caller-chosen number; sound_sp_seesawStop
	/// always stops 0, so only a seesaw started with 0 matches it.
	/// </summary>
	public static void sound_sp_seesaw (int x) {
		Single.Play ("TY_yd_001", x);
	}

	public static void sound_sp_seesawStop () {
		Single.Stop (0);
	}

	#endregion

	#region 滑梯

	/// 滑梯
	public static void sound_sp_slides () {
		Single.Play ("TY_yd_002", false);
	}

	#endregion

	#region 风车

	/// 风车
	public static void sound_sp_windmill () {
		// Number 1 pairs with sound_sp_windmillStop.
		Single.Play ("TY_yd_003", 1);
	}

	public static void sound_sp_windmillStop () {
		Single.Stop (1);
	}

	#endregion

	#region 晃窗

	/// 晃窗
	public static void sound_sp_chuang () {
		Single.Play ("TY_yd_004", false);
	}

	#endregion

	#region 箱子

	/// 箱子
	public static void sound_sp_box () {
		Single.Play ("TY_yd_005", false);
	}

	#endregion

	#region 入水

	/// 入水
	public static void sound_sp_intowater () {
		Single.Play ("TY_yd_006", false);
	}

	#endregion

	#region 鸭子

	public static void sound_sp_yazi () {
		Single.Play ("TY_yd_007", false);
	}

	#endregion

	#region 常规按键

	public static void sound_sp_click () {
		Single.Play ("Common_006", false);
	}

	/// <summary>
	/// Same clip as sound_util_clickback.
	/// </summary>
	public static void sound_sp_uiback () {
		Single.Play ("Common_007", false);
	}

	#endregion

	#endregion

	#region BGM音乐
	/// 加载界面
	public static void sound_bg_load () {
		// Background tracks go through the same Play call as effects, with the flag false.
		Single.Play ("BGM_ty_001", false);
	}

	/// 选择界面
	public static void sound_bg_select () {
		Single.Play ("BGM_ty_002", false);
	}

	/// 场景 --- 杂草
	public static void sound_bg_weed () {
		Single.Play ("BGM_ty_003", false);
	}

	/// 场景 --- 野外
	public static void sound_bg_trash () {
		Single.Play ("BGM_ty_004", false);
	}

	/// 场景 --- 花园
	public static void sound_bg_garden () {
		Single.Play ("BGM_ty_005", false);
	}

	/// 场景 --- 体育
	public static void sound_bg_sport () {
		Single.Play ("BGM_ty_006", false);
	}
	#endregion

	#region 浴池

	public static void sound_fillingpromt () {
		// The only helper using a Bathroom_ clip.
		Single.Play ("Bathroom_003", false);
	}

	#endregion
}
