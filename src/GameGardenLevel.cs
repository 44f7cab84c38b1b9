using UnityEngine;

/// <summary>
/// Brings an insect to every plant once all have grown, and ends the game when the last insect
/// is killed.
/// </summary>
public class GameGardenLevel : Singleton<GameGardenLevel>
{
	/// 虫子: its child carries KillMonster and a collider.
	public GameObject monster;
	/// 喷虫 + 虫子死亡
	public GameObject killEffect;
	/// 过关
	public GameObject passEffect;

	private int countMonster = 0;
	private int countKill = 0;

	public void ShowMonster(Vector3 T)
	{
		T.z = -1f;
		Instantiate(monster, T, Quaternion.identity);
		++countMonster;
		HGSound.sound_gr_showinsect();
	}

	/// True while insects are out.
	public static bool IsCanKillMonster()
	{
		return Single != null && Single.countKill < Single.countMonster;
	}

	public static void KillMonsterInPosition(Vector3 T)
	{
		Instantiate(Single.killEffect, T, Quaternion.identity);
		HGSound.sound_gr_kill();
		if (++Single.countKill >= Single.countMonster) {
			// From the last kill: pass effect at 1 s, level select 2 s later.
			Single.Invoke("PlayPassEffect", 1f);
		}
	}

	void PlayPassEffect()
	{
		Instantiate(passEffect);
		HGSound.sound_gr_pass();
		Invoke("EndGameRunning", 2f);
	}

	void EndGameRunning()
	{
		GameSelectScript.Single.GotoSceneLevel(1);
	}
}
