/*
 * Plays a level-change wipe: a sprite at the camera's top-left corner stretches to cover the view,
 * the level in levelNumber loads under it, then the sprite shrinks, slides off and destroys
 * itself. OnCompleteTarget ends both tween phases and uses isLoadLevel to tell the first from the
 * second, while DontDestroyOnLoad keeps the wipe alive through the load.
 */
using UnityEngine;

public class ClearanceAnimation : MonoBehaviour {
	const float WIDTH = 1024;

	exSprite sprite;
	Camera mcamera;

	public int levelNumber = 1;

	float screenWidthScale = 1.0f;
	bool isLoadLevel = false;

	// Use this for initialization
	void Start () {
		SafeSprite ();
		SafeMainCamera ();

		sprite.anchor = exPlane.Anchor.TopLeft;

		Vector3 temp = mcamera.transform.position + new Vector3 (-mcamera.orthographicSize * mcamera.aspect, mcamera.orthographicSize, 1f);

		transform.position = temp;
		transform.localScale = new Vector3 (0.2f, 1f, 1f);
		// X scale at which something 1024 units wide spans the whole visible width plus 5%; e.g.
		// orthographicSize 384 and aspect 4/3 give 384*4/3*2 = 1024, so 1024/1024*1.05 = 1.05.
		screenWidthScale = mcamera.orthographicSize * mcamera.aspect * 2 / WIDTH * 1.05f;

		GotoCloseScreen (0.2f, screenWidthScale, 1.5f);
		DontDestroyOnLoad (gameObject);
	}

	#region 变量安全性验证

	exSprite SafeSprite () {
		if (sprite == null) {
			sprite = GetComponent <exSprite>();
		}

		return sprite;
	}

	Camera SafeMainCamera () {
		if (mcamera == null) {
			mcamera = Camera.main;
		}

		return mcamera;
	}

	#endregion

	#region 动作方法

	void GotoCloseScreen (float from, float to, float time) {
		GotoCloseScreen (from, to, time, iTween.EaseType.easeOutElastic);
	}

	void GotoCloseScreen (float from, float to, float time, iTween.EaseType type) {
		iTween.ValueTo (gameObject, iTween.Hash ("onupdate", "onValueUpdate", "from", from, "to", to, "time", time, "easetype", type, "oncomplete", "OnCompleteTarget", "oncompletetarget", gameObject));

		// 音效
		HGSound.sound_util_level ();
	}

	void MoveBack () {
		Vector3 temp = transform.position;
		// Subtracting |x| moves the wipe left or keeps it at 0: x 0 stays 0, x -300 becomes -600.
		temp.x -= Mathf.Abs (temp.x);

		iTween.MoveTo (gameObject, temp, 0.7f);
		Invoke ("DestroyMyself", 0.7f);
	}

	void DestroyMyself () {
		Destroy (gameObject);
	}
	#endregion

	#region 动作方法的应答

	void onValueUpdate (float t) {
		transform.localScale = new Vector3 (t, 1, 1);
	}

	void OnCompleteTarget () {
		if (isLoadLevel) {
			MoveBack();
		}
		else {
			Application.LoadLevel (Configuration.getLevelString (levelNumber));
			isLoadLevel = true;
			Invoke ("WaitForGotoCloseScreen", 1f);
		}
	}

	void WaitForGotoCloseScreen () {
		GotoCloseScreen (screenWidthScale , 0.4f, 0.7f, iTween.EaseType.easeInCirc);
	}
	#endregion

	#region 静态方法
	/// 设置加载的场景信息
	public static void SetLoadLevel (GameObject g, int x) {
		// levelNumber is read only when the first tween completes, so this must run before then;
		// objects without the component are ignored.
		ClearanceAnimation clear = g.GetComponent <ClearanceAnimation> ();
		if (clear != null) {
			clear.levelNumber = x;
		}
	}
	#endregion 静态方法
}
