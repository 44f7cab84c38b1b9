/*
 * Runs a seesaw with two seats. Interaction fills the left seat first, then the right, parenting
 * the role under that seat sprite at local y 70 and hiding it. The seat sprite then shows the
 * occupant's "<prefix>2" image. After every change, JudgeWhoStay sets seat visibility, sound and
 * the Animator "run" value from occupancy. Drops are accepted until both seats are taken.
 */
using UnityEngine;

public class SportQiaoQiaoBan : SportBase {

	public exSprite LeftRole;
	public exSprite RightRole;

	/// <summary>
	/// Seat occupants; null means the seat is empty.
	/// </summary>
	private RoleScript leftRolescript;
	private RoleScript rightRolescript;
	private exSpriteAnimation anim;
	private Animator animator;
	private string animClip ="qiaoqiaoban";
	/// <summary>
	/// Seat heights per animation frame, mirrored so one side drops as the other rises. Example:
	/// frame 2 puts left at 40 and right at 90.
	/// </summary>
	private float[] offsetPositionYLeft = new float[]{65,53,40,53,65,80,95,80};
	private float[] offsetPositionYRight = new float[]{65,78,90,78,65,51,35,51};

	public override bool IsHittingSport(Vector3 T, out SportBase gs)
	{
		if(leftRolescript!=null&&rightRolescript!=null)
		{
			gs = null;
			return false;
		}

		gs = this;
		return true;
	}
	
	public override void BreakAwayRoles(RoleScript gs)
	{
		// Clears only the seat this role holds; a role from neither seat just triggers the state
		// refresh.
		if(leftRolescript==gs)
		{
			leftRolescript = null;
			gs.transform.parent=null;
			gs.OnExitQiaoQiaoBan();
		}
		else
		if(rightRolescript==gs)
		{
			rightRolescript=null;
			gs.transform.parent = null;
			gs.OnExitQiaoQiaoBan();
		}
		JudgeWhoStay();
	}
	
	public override void Interaction(RoleScript gs)
	{
		if(leftRolescript==null)
		{
			leftRolescript = gs;
			leftRolescript.transform.parent = LeftRole.transform;
			leftRolescript.transform.localPosition= new Vector3(0,70,0);
			leftRolescript.OnEnterQiaoQiaoBan();
		}
		else
		if(rightRolescript==null)
		{
			rightRolescript = gs;
			rightRolescript.transform.parent = RightRole.transform;
			rightRolescript.transform.localPosition= new Vector3(0,70,0);
			rightRolescript.OnEnterQiaoQiaoBan();
		}
		JudgeWhoStay();
	}

	private void AnimationPlayFrame(int n)
	{
		// n must be 0 to 7 to index the offset arrays.
		SetFrameOffset(n);
	}

	private  void SetFrameOffset(int n)
	{
		Vector3 V = LeftRole.transform.localPosition;
		V.y = offsetPositionYLeft[n];
		LeftRole.transform.localPosition = V;
		V = RightRole.transform.localPosition;
		V.y = offsetPositionYRight[n];
		RightRole.transform.localPosition = V;
	}

	private void SetFrameSprite(int n)
	{
		anim.SetFrame(animClip,n);
	}

	// Use this for initialization
	void Start () {
		anim = GetComponent<exSpriteAnimation>();
		animator = GetComponent<Animator>();
		// Sets the empty starting state; it needs animator assigned first.
		JudgeWhoStay();
	}

	//天秤的动画控制
	private void JudgeWhoStay()
	{
		JudgeWhoStayNew();
		if(leftRolescript!=null)
		{
			SetSprite(LeftRole,leftRolescript.TYPE);
		}
		if(rightRolescript!=null)
		{
			SetSprite(RightRole,rightRolescript.TYPE);
		}
	}

	private void SetSprite(exSprite e,int TYPE)
	{
		e.SetSprite(e.atlas,GameSportLevel.Single.getIndexOfQiaoQiaoBan(TYPE));
	}

	/// <summary>
	/// Maps occupancy to "run": both seats give 3, left only 1, right only 2, none 0. It stops the
	/// seesaw sound first on every call.
	/// </summary>
	private void JudgeWhoStayNew()
	{
		HGSound.sound_sp_seesawStop();
		if(leftRolescript!=null && rightRolescript!=null)
		{
			LeftRole.enabled = true;
			RightRole.enabled = true;
			HGSound.sound_sp_seesaw(0);
			animator.SetInteger("run",3);
		}
		else
		if(leftRolescript!=null && rightRolescript==null)
		{
			LeftRole.enabled = true;
			RightRole.enabled = false;

			HGSound.sound_sp_seesaw();
			animator.SetInteger("run",1);
		}
		else
		if(leftRolescript==null && rightRolescript!=null)
		{
			LeftRole.enabled = false;
			RightRole.enabled = true;

			HGSound.sound_sp_seesaw();
			animator.SetInteger("run",2);
		}
		else
		{
			LeftRole.enabled =false;
			RightRole.enabled = false;
			animator.SetInteger("run",0);
		}
	}
}
