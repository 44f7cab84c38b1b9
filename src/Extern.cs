/*
 * Builds a sprite animation clip at runtime from named frames in an atlas. It then attaches the
 * clip to an animation as its default, auto-playing animation, so the first method's result feeds
 * the second.
 */
using UnityEngine;

public class Extern : MonoBehaviour {
	
	public static exSpriteAnimClip getSportRoleAnimClip(exAtlas atlas, string[] spriteNames)
	{
		int all = spriteNames.Length;
		exSpriteAnimClip mclip = ScriptableObject.CreateInstance<exSpriteAnimClip>();
		mclip.stopAction = exSpriteAnimClip.StopAction.STOP;
		mclip.speed = 1.0f;
		// Every frame lasts 1/6 s, so the clip length is the frame count divided by 6; three names
		// give 0.5 s.
		mclip.length = (1f /6f) * all;
		
		for (int i = 0; i < spriteNames.Length; i++) {
			string nameCurrent =spriteNames[i];
			// The index is stored as returned, with no check that the name was found.
			int index = atlas.GetIndexByName(nameCurrent);

			exSpriteAnimClip.FrameInfo frameInfo = new exSpriteAnimClip.FrameInfo();
			frameInfo.atlas = atlas;
			frameInfo.index = index;
			frameInfo.length =  1f /6f;
			mclip.frameInfos.Add(frameInfo);
			
		}
		 
		return mclip;
	}
	
	public static void AddexSpriteAnimClip(exSpriteAnimation anim, exSpriteAnimClip clip)
	{
		anim.AddAnimation(clip);
		anim.defaultAnimation = clip;
		anim.playAutomatically = true;
		anim.enabled =true;
	}
}
