/*
 * Runs a trampoline that holds one role. Interaction hides the role, parents it under roleSprite
 * at local y 80, plays that type's clip on roleAnimation and starts the trampoline's default
 * animation. BreakAwayRoles undoes this. BouncePosition sets the jumping sprite's height from
 * animOffset relative to the position captured at awake.
 */
using UnityEngine;

public class SportTanTanChuang : SportBase {

	public exSprite roleSprite;
	public exSpriteAnimation roleAnimation;

	private RoleScript tempScript;
	private exSpriteAnimation anim;
	private Vector3 oldPosition;
	/// <summary>
	/// Indexed by role TYPE, one clip for each of the five roles.
	/// </summary>
	private string[] playroleclip = new string[]
	{"TanchaungClipRoles1","TanchaungClipRoles2","TanchaungClipRoles3",
		"TanchaungClipRoles4","TanchaungClipRoles5"};
	protected string clipname = "tantanchuang";
	//跳动偏移
	private float[] animOffset = new float[]{0,0,0,0,0,40,70,25,0,0,0};
	
	public override void OnAwakeScript ()
	{
		anim = GetComponent<exSpriteAnimation>();
		roleSprite.enabled = false;
		// Baseline that every bounce offset is added to.
		oldPosition = roleSprite.transform.position;
		roleAnimation.Stop();
	}

	public override bool IsHittingSport(Vector3 T, out SportBase gs)
	{
		if(tempScript!=null)
		{
			gs = null;
			return false;
		}
		gs = this;
		return true;
	}
	
	public override void BreakAwayRoles(RoleScript gs)
	{
		// Resets the trampoline whatever role is passed.
		anim.Stop();
		roleSprite.enabled = false;
		roleAnimation.Stop();
		gs.transform.parent = null;
		gs.OnExitTanChuang();
		tempScript = null;
	}
	
	public override void Interaction(RoleScript gs)
	{
		tempScript = gs;
		//陪一个动画
		int i = gs.TYPE;
		roleSprite.enabled = true;
		roleAnimation.Play(playroleclip[i]);
		gs.OnEnterTanChuang();
		gs.transform.parent = roleSprite.transform;
		gs.transform.localPosition = new Vector3(0,80,0);
		anim.PlayDefault();
	}

	public override void OnUpdateScript ()
	{
	}

	private void BouncePosition(int x)
	{
		Vector3 T = roleAnimation.transform.position;
		Vector3 oldPostemp = oldPosition;
		oldPostemp.y +=animOffset[x];
		oldPostemp.z = T.z;
		roleAnimation.transform.position = oldPostemp;
		// Frame 1 plays the bounce sound.
		if(x==1)
		{
			HGSound.sound_sp_chuang();
		}
	}
}
