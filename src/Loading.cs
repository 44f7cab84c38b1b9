/*
 * Runs the title-screen intro as an Invoke chain. On the first Update the text is moved 500 up,
 * then after 1.5 s it drops back with an elastic ease. The button then scales up from zero, and
 * 1.1 s later LoadingButton starts taking touches.
 */
using UnityEngine;

public class Loading : Singleton<Loading>
{
	public GameObject TextObject;
	public GameObject BtnObject;
	
	public GameObject gLevelLoad;
	
	bool firstFrame = true;

	void InitData()
	{
		InitTextPosition();
		Invoke("AnimationText", 1.5f);
		BtnObject.transform.localScale = Vector3.zero;
	}

	void Start()
	{
	}
	
	void Update()
	{
		// InitData runs on the first Update rather than in Start, and then never again.
		if (firstFrame) {
			firstFrame = false;
			InitData();
		}
	}
	
	private void InitTextPosition()
	{
		Vector3 mT = TextObject.transform.position;
		// The +500 here and the -500 in AnimationText cancel out, so the text lands back at its
		// layout position.
		mT.y += 500;
		TextObject.transform.position = mT;
	}
	
	private void AnimationText( )
	{
		Vector3 mT = TextObject.transform.position;
		mT.y -= 500;
		iTween.MoveTo(TextObject, iTween.Hash("time", 1.5f, "easetype", iTween.EaseType.easeOutElastic, "position", mT));
		// LargerButton starts 1.5 s later, when the 1.5 s text tween ends.
		Invoke("LargerButton", 1.5f);
		Invoke("PlaySoundText", 0.1f);
	}
	
	private void PlaySoundText()
	{
		HGSound.sound_load_text();
	}
	
	private void PlaySoundShowButton()
	{
		HGSound.sound_load_showbtn();
	}

	private void LargerButton()
	{
		iTween.ScaleTo(BtnObject, iTween.Hash("scale", Vector3.one, "time", 1, "easetype", iTween.EaseType.easeOutElastic));
		Invoke("PlaySoundShowButton", 0.1f);
		// This fires 1.1 s after the 1 s scale tween starts, so the button accepts touches only
		// once it is full size.
		Invoke("NotificationToButton", 1.1f);
	}
	
	private void NotificationToButton()
	{
		LoadingButton.Single.NotificationBeginButton();
	}
	
	public void GotoSceneLevel(int x)
	{
		GameSelectScript.Single.GotoSceneLevel(x);
	}
}
