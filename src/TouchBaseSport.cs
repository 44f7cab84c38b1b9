/*
 * Holds a static flag and reference shared by all sport touch objects, so only one can be held at
 * a time; SetTouchOne(false) also clears the reference.
 */
using UnityEngine;

public class TouchBaseSport : TouchBase {

	private static bool whichhadTouch = false;
	private static TouchBaseSport tempHadTouch;
	
	protected static void SetTouchOne(bool f,TouchBaseSport T=null)
	{
		tempHadTouch = T;
		whichhadTouch = f;
	}
	
	protected static bool GetTouchOne()
	{
		return whichhadTouch;
	}

	protected static TouchBaseSport GetTouchOneScript()
	{
		return tempHadTouch;
	}
}
