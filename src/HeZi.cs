/*
 * Touching plays the box animation and a sound, then ignores touches for five seconds until
 * PlayAnimComplete reopens them.
 */
using UnityEngine;

public class HeZi : TouchBase {
	private exSpriteAnimation anim; 
	// Use this for initialization
	void Start () {
		anim = GetComponent<exSpriteAnimation>();
	}

	public override bool OnTouchDown (Vector3 T)
	{
		anim.PlayDefault();
		CloseTouchEvent();
		Invoke("PlayAnimComplete",5);
		HGSound.sound_sp_box();
		return false;
	}

	private void PlayAnimComplete()
	{
		OpenTouchEvent();
	}
}
