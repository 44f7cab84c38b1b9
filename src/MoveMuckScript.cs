/*
 * A draggable muck tool. Start finds the child named "point". The first press asks the hand to
 * retract, and every press scales the tool to 1.1 and tilts it 45 degrees. Dragging follows the
 * touch and tests the point's position against Filling muck bounds. Release or drag-out turns the
 * tool back to its normal scale and angle.
 */
using UnityEngine;

public class MoveMuckScript : TouchSingleBase<MoveMuckScript>
{
	Transform Point;
	private OnHandScript handObject;
	private float scaleXiShu = 1.1f;
	bool handback = true;
	
	void Start()
	{
		// The search includes this object itself, and the first Transform named "point" wins.
		Transform[] T = GetComponentsInChildren<Transform>();
		for (int i = 0; i < T.Length; i++) {
			if (T[i].name == "point") {
				Point = T[i];
				break;
			}
		}
	}

	public override bool OnTouchDown( Vector3 T )
	{
		// handback makes the hand retract only on the first press.
		if (handback) {
			handback = false;
			if (handObject != null) {
				handObject.GetLastOneSeek();
			}
		}
		MoreThanLarger(); 
		return true;
	}

	public override bool OnTouchMove( Vector3 T )
	{
		T = FollowPosition(T);
		// The bounds test uses the "point" child rather than the touch position, so the tool's tip
		// decides.
		int index = Filling.JudgeIsMuckBounds(Point.position); 
		if (index >= 0) {
		}
		return true;
	}
	
	public override void OnTouchUp( Vector3 T )
	{
	}

	public override void OnTouchOver( Vector3 T )
	{
		MoreLessSmaller();
	}
	
	public override void OnDragOut ()
	{
		MoreLessSmaller();
	}
	
	public void InitIsMuck(OnHandScript hand)
	{
		handObject = hand;
	}
	
	void MoreThanLarger()
	{
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, Vector3.one * scaleXiShu, 0.5f);
		iTween.RotateTo(gameObject, new Vector3(0, 0, 45f), 0.5f);
	}

	void MoreLessSmaller()
	{
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, Vector3.one, 0.5f);
		iTween.RotateTo(gameObject, Vector3.zero, 0.5f);
	}
}
