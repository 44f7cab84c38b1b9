/*
 * The start button keeps touch closed from Start until Loading calls NotificationBeginButton. A
 * press grows it to 1.1, unless an ad panel is showing or the game is quitting. Releasing after a
 * press closes touch, shrinks the button to nothing, disables the back button and opens level 1
 * after 1.1 s.
 */
using UnityEngine;

public class LoadingButton : TouchSingleBase<LoadingButton>
{
	private bool isClick = false;
	private bool isdown = false;

	void Start()
	{
		CloseTouchEvent();
	}
	
	public override bool OnTouchDown( Vector3 T )
	{
		if(IsAd())
		{
			return false;
		}

		if(HG_GameQuit.IsGameQuit())
		{
			return false;
		}
		
		// isdown ties a release to a press that began on this button.
		isdown = true;
		MoreBigger();
		return true;
	}

	public override void OnTouchUp( Vector3 T )
	{
		if (isdown) {
			// isClick stops MoreSmaller so later over or drag-out events don't undo the shrink.
			isClick = true;
			CloseTouchEvent();
			NarrowButton();
			GUIBackButton.Unavailable();
		}
		isdown = false;
	}

	public override void OnTouchOver( Vector3 T )
	{
		MoreSmaller();
	}
	
	public override void OnDragOut ()
	{
		MoreSmaller();
	}
	
	void MoreBigger()
	{
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, Vector3.one * 1.1f, 0.5f);
	}

	void MoreSmaller()
	{
		if (!isClick) {
			iTween.Stop(gameObject);
			iTween.ScaleTo(gameObject, Vector3.one, 0.5f);
		}
	}

	private void NarrowButton()
	{
		Vector3 mT = Vector3.zero;
		// z stays at 1 while x and y scale to zero.
		mT.z = 1;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", mT, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		Invoke("PlaySoundClick", 0.1f);
		Invoke("GotoLevelOne", 1.1f);
	}

	private void GotoLevelOne()
	{
		// 去主界面啊
		GameSelectScript.Single.GotoSceneLevel(1);
	}

	private void PlaySoundClick()
	{
		HGSound.sound_load_clickbtn();
	}
	
	public void NotificationBeginButton()
	{
		OpenTouchEvent();
	}

	bool IsAd()
	{
		// Any object found at this path counts as an ad being shown.
		GameObject ob = GameObject.Find("Ad/UIRoot/PanelAd");
		if(ob)
		{
			return true;
		}
		return false;
	}
}
