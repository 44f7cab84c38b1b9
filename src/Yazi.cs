/*
 * Controls a duck that, when touched, disables touch and follows an iTween path for three seconds.
 * It takes the "yazi" path when left of x -150, otherwise "yazi2" with the sprite mirrored. iTween
 * moves tempPointObject, and OnYaziSwimming copies that position to the duck each update while
 * keeping the duck's own z.
 */
using UnityEngine;

public class Yazi : TouchSingleBase<Yazi> {
	
	public GameObject tempPointObject;
	
	Animator animator;
	//鸭子跳水
	void Start () {
		animator = GetComponent<Animator>();
	}

	public override bool OnTouchDown (Vector3 T)
	{
		CloseTouchEvent();
		Vector3[] path;
		if(transform.position.x < -150){
			 path = iTweenPath.GetPath ("yazi");
			GetComponent<exSprite> ().scale = new Vector2 (1, 1);
		}

		else
		{
			path = iTweenPath.GetPath ("yazi2");
			GetComponent<exSprite> ().scale = new Vector2 (-1, 1);
		}
	// The update callback is found by name on this object; the 3 s time matches the delay before
	// touch reopens.
	iTween.MoveTo(tempPointObject,iTween.Hash("path",path,"time",3,"easetype",iTween.EaseType.linear,"onupdate","OnYaziSwimming","onupdatetarget",gameObject));
		Invoke("WaitforOpenTouch",3);
		return false;
	}

	public override void OnUpdate ()
	{
		if(!IsCanTouch())
		{

		}
	}

	private void WaitForClearState()
	{
		if(animator!=null)
		{
			animator.SetInteger("Run",0);
		}
	}

	private void WaitforOpenTouch()
	{
		OpenTouchEvent();
	}

	private void OnYaziSwimming()
	{
		Vector3 T = tempPointObject.transform.position;
		T.z = transform.position.z;
		transform.position = T;
	}
	
}
