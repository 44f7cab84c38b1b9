/*
 * A draggable object that OnHandScript adds to a seed at runtime. InitIsASeek puts it in seed mode
 * with a 2x press scale. On release in seed mode, updateMoveSeek looks for a Filling at the drop
 * point. If one is found, the seed snaps into its pit object, is parented to it, stops taking
 * touches and activates the filling with its type.
 */
using UnityEngine;

public class MoveObjectScript : TouchBase
{
	private OnHandScript handObject;
	private bool isaseek = false;
	private bool handback = true;
	private int type = -1;
	
	float scaleXiShu = 1.1f;
	
	void Start()
	{
		ClearDragOutState();
	}

	public override bool OnTouchDown( Vector3 T )
	{
		if (handback) {
			handback = false;
			// handObject must be set through an Init method before the first touch, as it is used
			// here without a null check.
			handObject.GetLastOneSeek();
		}
		MoreThanLarger();
		return true;
	}
	
	public override bool OnTouchMove( Vector3 T )
	{
		T = FollowPosition(T); 
		return true;
	}

	public override void OnTouchUp( Vector3 T )
	{
		if (isaseek) {
			updateMoveSeek(T);
		}
	}
	
	public override void OnTouchOver( Vector3 T )
	{
		MoreLessSmaller();
	}

	public override void OnDragOut ()
	{
		MoreLessSmaller();
	}
	
	public void InitIsASeek(OnHandScript hand, int t)
	{
		isaseek = true;
		handObject = hand;
		type = t;
		scaleXiShu = 2f;
	}

	public void InitIsAWater(OnHandScript hand)
	{
		handObject = hand;
	}
	
	private bool updateMoveSeek(Vector3 P)
	{
		// z is zeroed before the bounds test so only x and y decide the match.
		P.z = 0f;
		Filling temp = Filling.JudgeIsnotExistBounds(P);
		if (temp != null) {
			Vector3 mT = temp.gameObject.transform.position;
			// Sits 0.001 in front of the pit object's z so the seed draws just ahead of it.
			mT.z = temp.kengObject.transform.position.z - 0.001f;
			transform.position = mT;
			transform.parent = temp.kengObject.transform;
			CloseTouchEvent();
			temp.ActiveFillingState(type);
			HGSound.sound_gr_seekinto();
		}
		return true;
	}
	
	void MoreThanLarger()
	{
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, Vector3.one * scaleXiShu, 0.5f);
	}
	
	void MoreLessSmaller()
	{
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, Vector3.one, 0.5f);
	}
}
