/*
 * Serves as the base class for drop targets. Each instance joins a static list on Awake, with its
 * collider bounds captured once, and leaves the list on destroy. JudgeIntoSport gives the verdict
 * of the first listed sport whose area contains the point. Overlapping areas therefore resolve by
 * list order, and a full sport blocks any sport behind it. Subclasses override the hooks to limit
 * occupancy and attach roles.
 */
using UnityEngine;
using System.Collections.Generic;

public class SportBase : MonoBehaviour {

	private Bounds sportArea;
	private static List<SportBase> sportbaselist=new List<SportBase>();
	void Awake()
	{
		sportbaselist.Add(this);
		sportArea = collider.bounds;
		OnAwakeScript();
	}

	void Update()
	{
		OnUpdateScript();
	}

	void OnDestroy()
	{
		sportbaselist.Remove(this);
		OnDestroyScript();
	}

	public virtual void OnAwakeScript(){}
	public virtual void OnUpdateScript(){}
	public virtual void OnDestroyScript(){}
	///////
	public static bool JudgeIntoSport(Vector3 T, out SportBase gs)
	{
		// Zeroes z so the drop point is tested at z 0 against the stored bounds.
		T.z = 0;
		foreach(SportBase e in sportbaselist)
		{
			if(e.JudgeHitSport(T))
			{
				// Returns at the first containing sport even when it refuses.
				return e.IsHittingSport(T,out gs);
			}
		}
		gs = null;
		return false;
	}
	//进入某个Sport的碰撞测试
	private bool JudgeHitSport(Vector3 T)
	{
		return (sportArea.Contains(T));
	}
	//hit某个Sport时的处理，默认返回true;out gs,返回False会影响有多少东西能进入Sport
	public virtual bool IsHittingSport(Vector3 T, out SportBase gs)
	{
		gs = this;
		return true;
	}
	//假如进入Sport,Sport需要处理的void，内部必须调用Interaction
	public virtual void ConnectObject(GameObject g){}
	//假如脱离Sport,Spot需要处理的void
	public virtual void BreakAwayRoles(RoleScript gs){}
	//进入时，系统自动调用，会通知Sport做处理
	public virtual void Interaction(RoleScript gs){}
}
