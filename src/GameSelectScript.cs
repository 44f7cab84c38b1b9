/*
 * Starts a level transition by instantiating the gotoLevel prefab and passing the level number to
 * ClearanceAnimation.
 */
using UnityEngine;

public class GameSelectScript : Singleton<GameSelectScript>
{
	public GameObject gotoLevel;
	
	public void GotoSceneLevel (int x)
	{
		// 看是否正在动画
		GameObject objs = GameObject.FindGameObjectWithTag("levelanim");
		// If an object tagged "levelanim" already exists, a transition is running and the request
		// is ignored.
		if(objs != null)
		{
			return;
		}

		GameObject game = Instantiate(gotoLevel) as GameObject;
		ClearanceAnimation.SetLoadLevel(game, x);
	}
}
