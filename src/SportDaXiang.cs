/*
 * Runs a slide that takes one role at a time. Interaction hides the role, shows slidesMan with
 * that type's slide sprite, sets Animator "Run" to 1, and one second later SlidesToChannel places
 * the role at the slide's end. A five-slot line-up records arrivals and sets each role's x offset
 * there.
 */
using UnityEngine;

public class SportDaXiang : SportBase {

	/// <summary>
	/// The role now sliding; while set, new drops are refused.
	/// </summary>
	private RoleScript tempRoles;
	public exSprite slidesMan;
	private RoleScript[] LineUpRole = new RoleScript[5]; 

	public override bool IsHittingSport(Vector3 T, out SportBase gs)
	{
		if(tempRoles!=null)
		{
			gs= null;
			return false;
		}

		gs = this;
		return true;
	}
	public override void BreakAwayRoles(RoleScript gs)
	{
		if(gs==tempRoles)
		{
			// Picking the role up mid-slide cancels the pending placement.
			CancelInvoke("SlidesToChannel");
			GetComponent<Animator>().SetInteger("Run",2);
			gs.OnExitDaXiang();
			slidesMan.enabled=false;
			tempRoles = null;
		}
		LineUpRemoveOne(gs);
	}
	
	public override void Interaction(RoleScript gs)
	{
		gs.OnEnterDaXiang();
		GetComponent<Animator>().SetInteger("Run",1);
		tempRoles = gs;
		slidesMan.enabled = true;
		slidesMan.SetSprite(slidesMan.atlas,GameSportLevel.Single.getIndexOfDaXiang(gs.TYPE));
		Invoke("SlidesToChannel",1.0f);
		LineUpAddOne(gs);
		HGSound.sound_sp_slides();
	}

	public void SlidesToChannel()
	{
		GetComponent<Animator>().SetInteger("Run",2);
		float depth = tempRoles.transform.position.z;
		tempRoles.OnExitDaXiang();
		Vector3 T = slidesMan.transform.position;
		T.z = depth;
		// Example: a type 2 role in line-up slot 1 ends 2.01 above and 40 right of slidesMan.
		T.y += 0.01f+tempRoles.TYPE;
		T.x += LineUpReturnOne(tempRoles)*40;
		tempRoles.transform.position = T;
		slidesMan.enabled=false;
		tempRoles = null;
	}

	//////////////
	private void LineUpAddOne(RoleScript gs)
	{
		// Takes the first free slot; with all five taken, the role is not recorded.
		for(int i=0;i<5;i++)
		{
			if(LineUpRole[i]==null)
			{
				LineUpRole[i] = gs;
				break;
			}
		}
	}
	
	private void LineUpRemoveOne(RoleScript gs)
	{
		for(int i=0;i<5;i++)
		{
			if(LineUpRole[i]==gs)
			{
				LineUpRole[i] = null;
				break;
			}
		}
	}
	
	private int LineUpReturnOne(RoleScript gs)
	{
		for(int i=0;i<5;i++)
		{
			if(LineUpRole[i]==gs)
			{
				return i;
			}
		}
		// A role not found counts as slot 0.
		return 0;
	}
}
