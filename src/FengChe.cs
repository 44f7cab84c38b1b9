/*
 * Toggles a windmill between a spinning sprite and a static sprite on each tap, with a matching
 * sound. OnUpdate turns whichever sprite is enabled, by 5 degrees per call when spinning and 1
 * degree when static.
 */
using UnityEngine;

public class FengChe : TouchBase
{
	public exSprite dong;
	public exSprite static1;
	
	public override bool OnTouchDown( Vector3 T )
	{
		if(dong.enabled)
		{
			dong.enabled = false;
			static1.enabled = true;
			HGSound.sound_sp_windmillStop();
		}
		else
		{
			dong.enabled = true;
			static1.enabled = false;
			HGSound.sound_sp_windmill();
		}
		return false;
	}
	
	public override void OnUpdate()
	{
		if(dong.enabled)
		{
			dong.transform.eulerAngles -= 5f * Vector3.forward;
		}
		
		if(static1.enabled)
		{
			static1.transform.eulerAngles -= 1f * Vector3.forward;
		}
	}
	
	
}
