/*
 * Controls a draggable animal role. Only one role can be held at a time, through TouchBaseSport's
 * shared slot. Pressing lifts the role to z -11 and detaches it from any sport. Release drops it
 * on an avatar icon, which destroys it, or into the sport under the point. While free and above y
 * 25, it slides down and shows its falling sprite.
 */
using UnityEngine;

public class RoleScript : TouchBaseSport {

	//产生出来的角色索引
	public int TYPE=-1;
	private SportBase connectScript;
	/// <summary>
	/// True from press until touch over; OnUpdate shows the normal sprite while it is set.
	/// </summary>
	private bool whichUsed;
	/// <summary>
	/// Depth before the press, restored in OnTouchOver.
	/// </summary>
	private float srcdepth;
	private int oldSpriteIndex;
	private exSprite thisSprite;

	public void InitData(int type)
	{
		TYPE = type;
	}

	void Start()
	{
		thisSprite = GetComponent<exSprite>();
		oldSpriteIndex = thisSprite.index;
		ClearDragOutState();
	}

	/// <summary>
	/// Frees the shared slot so another role can be grabbed, for example after this one returns to
	/// its icon.
	/// </summary>
	void OnDestroy()
	{
		TouchBaseSport.SetTouchOne(false);
	}

	private void SetClickDepth()
	{
		Vector3 T= transform.position;
		T.z = -11;
		transform.position = T;
	}

	public override void OnUpdate ()
	{
		Vector3 T = transform.position;
		// Moves straight toward y 0 at 100 units per second, keeping x and z. Example: from y 100,
		// a 0.02 s frame moves it 2 units. The move stops once y reaches 25.
		if(connectScript==null&&T.y>25)
		{
			T.y = 0;
			transform.position = Vector3.MoveTowards(transform.position,T,Time.deltaTime*100);
		}

		// Sprite choice: while held, normal; while free and above 25, the falling "<prefix>12"
		// sprite; otherwise normal.
		if(connectScript==null)
		{
			if(whichUsed)
			{
				thisSprite.SetSprite(thisSprite.atlas,oldSpriteIndex);
			}
			else if(transform.position.y>25)
			{
				thisSprite.SetSprite(thisSprite.atlas,GameSportLevel.Single.getObjectDownIndex(TYPE));
			}
			else
			{
				thisSprite.SetSprite(thisSprite.atlas,oldSpriteIndex);
			}
		}
	}

	/// <summary>
	/// Called by OnTouchDown and also directly by GameSportLevel.InstanceOneRole for new roles.
	/// </summary>
	public void InitTouchDown(Vector3 T)
	{
		TouchBaseSport.SetTouchOne(true,this);
		whichUsed = true;
		Vector3 v3=transform.position;
		srcdepth = v3.z;
		v3.z = -11;
		transform.position = v3;
		BreakAwaySportBase();
		HGSound.sound_sp_click();
	}
	public override bool OnTouchDown (Vector3 T)
	{
		// Refuses the press when another role already holds the slot.
		if(!TouchBaseSport.GetTouchOne())
		{
			InitTouchDown(T);
			return true;
		}
		return false;
	}

	public override bool OnTouchMove (Vector3 T)
	{
		T = FollowPosition(T);
		// Resets z to -11 on every move so the held role stays at drag depth.
		SetClickDepth();
		return true;
	}

	public override void OnTouchUp (Vector3 T)
	{
		SportBase gs =null;
		if(whichUsed)
		{
			// The icon test runs first, so a point over both an icon and a sport sends the role
			// back to the icon.
			if(GameSportLevel.Single.IsHitIconBoxCollider(T,TYPE))
			{
				HGSound.sound_sp_uiback();
				Destroy(gameObject);
				whichUsed = false;
			}
			else if(SportBase.JudgeIntoSport(T,out gs))
			{
				// ConnectObject runs before connectScript is set; Interaction follows through
				// ConnectSportBase.
				gs.ConnectObject(gameObject);
				connectScript = gs;
				ConnectSportBase();
			}
		}
	}

	public override void OnTouchOver (Vector3 T)
	{
		// Ends the drag: frees the slot and restores the pre-press depth.
		if(whichUsed)
		{
			TouchBaseSport.SetTouchOne(false);
			whichUsed = false;
			Vector3 v3=transform.position;
			v3.z = srcdepth;
			transform.position = v3;
		}
	}

	////function
	private void ConnectSportBase()
	{
		connectScript.Interaction(this);
	}

	private void BreakAwaySportBase()
	{
		if(connectScript!=null)
		{
			connectScript.BreakAwayRoles(this);
			connectScript = null;
		}
	}

	/// <summary>
	/// Adds the animation component with the swimming clip on first use and reuses it after that.
	/// </summary>
	private exSpriteAnimation GetRoleAnimation()
	{
		exSpriteAnimation r =GetComponent<exSpriteAnimation>();
		if(r==null)
		{
			r = gameObject.AddComponent<exSpriteAnimation>();
			r.AddAnimation(GameSportLevel.Single.getSwimmingAnimClip(TYPE));
		}
		return r;
	}

	////Sport
	public void OnEnterDaXiang()
	{
		// The enter and exit pairs below hide the role's own sprite while a sport shows it, and
		// show it again on exit.
		GetComponent<exSprite>().enabled = false;
	}
	public void OnExitDaXiang()
	{
		GetComponent<exSprite>().enabled = true;
	}
	////Sport
	public void PlaySwimming()
	{
		GetRoleAnimation().Play("swimming");
	}
	public void StopSwimming()
	{
		GetRoleAnimation().Stop();
	}
	//Sport
	public void OnEnterTanChuang()
	{
		GetComponent<exSprite>().enabled = false;
	}
	public void OnExitTanChuang()
	{
		GetComponent<exSprite>().enabled = true;
	}
	//Sport
	public void OnEnterQiaoQiaoBan()
	{
		GetComponent<exSprite>().enabled = false;
	}
	public void OnExitQiaoQiaoBan()
	{
		GetComponent<exSprite>().enabled = true;
	}
}
