/*
 * Runs a pool that holds up to five swimmers. Accepting a hit reserves a place by incrementing
 * CountMan, and BreakAwayRoles releases it. Interaction starts the swimming clip, clamps the role
 * inside boxRect and records it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SportPooling : SportBase {

	public BoxCollider boxRect;
	//池子里面最大可以容下的人数;
	private int MaxSumMan=5;
	private List<GameObject> swimminglist = new List<GameObject>();
	private int CountMan=0;
	protected int countSort;

	public override bool IsHittingSport(Vector3 T, out SportBase gs)
	{
		if(CountMan<MaxSumMan)
		{
			// The place is reserved during the hit test, before the role is connected.
			CountMan ++;
			gs = this;
			return true;
		}
		else
		{
			gs = null;
			return false;
		}
	}
	
	public override void BreakAwayRoles(RoleScript gs)
	{
		// Decrements without a floor; the count matches only when each break follows an accepted
		// hit.
		CountMan--;
		gs.StopSwimming();
		swimminglist.Remove(gs.gameObject);
	}

	public override void Interaction(RoleScript gs)
	{
		gs.PlaySwimming();
		if(boxRect!=null)
		{
			Bounds bd = boxRect.bounds;
			Vector3 T = gs.transform.position;
			// Example: with bounds x -100 to 100, a role dropped at x 130 moves to 100; y is
			// clamped the same way.
			if(T.x<bd.min.x)
			{
				T.x=bd.min.x;
			}
			else
			if(T.x>bd.max.x)
			{
				T.x = bd.max.x;
			}

			if(T.y<bd.min.y)
			{
				T.y = bd.min.y;
			}
			else
			if(T.y>bd.max.y)
			{
				T.y = bd.max.y;
			}
			gs.transform.position = T;
		}
		swimminglist.Add(gs.gameObject);
		HGSound.sound_sp_intowater();
	}

	public override void OnAwakeScript ()
	{
		base.OnAwakeScript ();
	}

	public override void OnUpdateScript ()
	{
	}
}
