/*
 * Drives the on-screen back button and the hardware back key. A press swaps to the highlight
 * image, and a release plays a sound, notifies the object's other components, then opens the quit
 * dialog or changes scene. Input is ignored while an ad, the quit dialog or the purchase panel is
 * up. _script holds the last awakened instance so Unavailable can disable it.
 */
using UnityEngine;
using System;

public class GUIBackButton : TouchBase
{
	/// 变换图片
	public string effect_img;

	exSprite exsprite;
	exAtlas exatlas;

	bool isClick = false;

	public int  isGameLevel = 1;

	int old_index = -1;
	int des_index = -1;

	static MonoBehaviour _script = null;

	void Awake () {
		_script = this;
	}

	void OnDestroy () {
		_script = null;
	}

	/// 停止脚本执行
	public static void Unavailable () {
		if (_script != null) {
			_script.enabled = false;
		}
	}

	// Use this for initialization
	void Start()
	{
		Camera mcamera = Camera.main;

		float h = mcamera.orthographicSize;
		float w = h * mcamera.aspect;

		// Places the button 60 units in from the view's top-left corner: x = cameraX - halfWidth +
		// 60, y = cameraY + halfHeight - 60, with z 5 units past the camera.
		Vector3 tempVector = mcamera.transform.position - new Vector3 (w - 60, -h + 60, 0);
		tempVector.z = mcamera.transform.position.z + 5f;

		transform.position = tempVector;
																	
		exsprite = GetComponent<exSprite> ();
		exatlas = exsprite.atlas;
		old_index = exsprite.index;
		des_index = exatlas.GetIndexByName (effect_img);

		// Touch events are closed now and reopened by OpenTouchEvent 3 seconds later.
		CloseTouchEvent ();
		Invoke ("OpenTouchEvent", 3);

		Configuration.SetToUIScale(gameObject);
	}

	public override void OnUpdate () {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown (KeyCode.Escape)) {

                if(GameObject.Find("__CrossAdvertisement"))
                {
                    return;
                }

				// Outside the Loading scene the key navigates back; only in Loading does it quit.
				if (!Application.loadedLevelName.Equals ("Loading")) {	
					HandleEscKeyCode ();
					return;
				}
				if(Debug.isDebugBuild)
				   Debug.Log("Quit Game Application!");

				Application.Quit();
			}
		} else if (Application.platform == RuntimePlatform.WindowsEditor) {
			if (Input.GetKeyDown (KeyCode.Backspace)) {
				if (!Application.loadedLevelName.Equals ("Loading")) {
					HandleEscKeyCode ();
					return;
				}
				if(Debug.isDebugBuild)
					Debug.Log("Quit Game Application!");

				Application.Quit();
			}
		}		
	}

	public override bool OnTouchDown(Vector3 T)
	{
		if (IsAd ()) {
			return false;
		}

		if(GameObject.Find("__CrossAdvertisement"))
		{
			return false;
		}
		
		if (HG_GameQuit.IsGameQuit () || GameIapControl.IsStateOfShow ()) {
			return false;
		}

		isClick = true;

		exsprite.SetSprite (exatlas, des_index, false);

		return true;
	}

	public override void OnTouchOver (Vector3 T) {
		OnSrc ();
	}

	public override void OnDragOut () {
		OnSrc ();
	}

	void OnSrc () {
		isClick = false;
		exsprite.SetSprite (exatlas, old_index, true);
	}

	public override void OnTouchUp(Vector3 T)
	{
		// isClick is set only by an accepted press and cleared by drag-out or touch-over, so a
		// release acts only after a press that stayed on the button; a negative isGameLevel opens
		// the quit dialog instead of a level.
		if (isClick) {
			HGSound.sound_util_return ();
			gameObject.SendMessage( "OnClickBackButton", SendMessageOptions. DontRequireReceiver );

			// 跳转界面
			if (isGameLevel < 0) {
				PopConfirmQuitPanel ();
			}
			else {
				GameSelectScript.Single.GotoSceneLevel (isGameLevel);
			}
		}

		isClick = false;
	}

	/// 弹出Quit框
	void PopConfirmQuitPanel () {
		if (HG_GameQuit.Single != null) {
			HG_GameQuit.Single.ShowConfirmPanel ();
		}
	}

	/// 处理Esc按键
	void HandleEscKeyCode () {
		if (HG_GameQuit.IsGameQuit () || GameIapControl.IsStateOfShow ()) {
			return;
		}

		int state = Configuration.getLevelNumber (Application.loadedLevelName);
		
		// State 0 opens the quit dialog, state 1 goes to level 0 and any other state goes to level
		// 1.
		if (state == 0) {
			PopConfirmQuitPanel ();
		} else if (state == 1) {
			GameSelectScript.Single.GotoSceneLevel (0);
		} else {
			GameSelectScript.Single.GotoSceneLevel (1);
		}
	}

	/// 是否广告界面
	bool IsAd () {
		GameObject g = GameObject.Find ("Ad/UIRoot/PanelAd");
		if (g) {
			return true;
		}

		return false;
	}
}
