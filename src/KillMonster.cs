/*
 * A monster touch target that fades in over 0.5 s. On a tap that GameGardenLevel allows, it
 * destroys its parent and reports the tap position with z set to -1.1.
 */
using UnityEngine;

public class KillMonster : TouchBase
{
	private void Start()
	{
		GameFadeTo.NewObject(this.gameObject, 0f, 1f, 0.5f, false);
	}

	public override bool OnTouchDown( Vector3 T )
	{
		bool isKill = GameGardenLevel.IsCanKillMonster();
		if (isKill) {
			Destroy(this.transform.parent.gameObject); 
			T.z = -1.1f; 
			GameGardenLevel.KillMonsterInPosition(T);
		}
		return false;
	}
}
