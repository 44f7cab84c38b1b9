using UnityEngine;

/// <summary>
/// The title's quit panel, shown by the back button: Yes quits the application, No closes it.
/// Its sprites show only while it is open.
/// </summary>
public class HG_GameQuit : TouchSingleBase<HG_GameQuit>
{
	public GameObject Yes;
	public GameObject No;

	bool isShow = false;

	void Start()
	{
		SetShow(false);
	}

	public static bool IsGameQuit()
	{
		return Single != null && Single.isShow;
	}

	public void ShowConfirmPanel()
	{
		SetShow(true);
	}

	void SetShow(bool f)
	{
		isShow = f;
		foreach (exSprite s in GetComponentsInChildren<exSprite>()) {
			s.enabled = f;
		}
		if (f) {
			OpenTouchEvent();
		}
		else {
			CloseTouchEvent();
		}
	}

	public override bool OnTouchDown(Vector3 T)
	{
		if (IsHolding(Yes.GetComponent<Collider>(), T)) {
			Application.Quit();
		}
		else if (IsHolding(No.GetComponent<Collider>(), T)) {
			HGSound.sound_util_clickback();
			SetShow(false);
		}
		return false;
	}
}
