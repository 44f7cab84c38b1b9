using UnityEngine;

public class TouchBaseSport : TouchBase {

	private static bool witchhadTouch = false;
	private static TouchBaseSport tempHadTouch;
	
	protected static void SetTouchOne(bool f,TouchBaseSport T=null)
	{
		tempHadTouch = T;
		witchhadTouch = f;
	}
	
	protected static bool GetTouchOne()
	{
		return witchhadTouch;
	}

	protected static TouchBaseSport GetTouchOneScript()
	{
		return tempHadTouch;
	}
}
