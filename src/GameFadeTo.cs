/*
 * Fades an exSprite's alpha with an iTween value tween and, when needdied is true, destroys the
 * object once the fade ends. The static helpers reuse an existing component, add a new one, or add
 * one preset to a starting alpha.
 */
using UnityEngine;

public class GameFadeTo : MonoBehaviour 
{
	public exSprite exsprite = null;

	public bool needdied = true;

	void Start () {
		if (exsprite == null) {
			exsprite = GetComponent <exSprite>();
		}
	}

	public void FadeTo (float from, float to, float time) {
		iTween.ValueTo (gameObject, iTween.Hash ("onupdate", "onValueUpdate", "from", from, "to", to, "time", time, "oncomplete", "OnCompleteTarget", "oncompletetarget", gameObject));
	}

	public void FadeTo(float from) {
		// The argument is ignored; this always fades from 1 to 0 over 0.5 s.
		FadeTo (1f, 0f, 0.5f);
	}

	void onValueUpdate (float t) {
		Color c = exsprite.color;
		
		c.a = t;
		exsprite.color = c;
	}

	void OnCompleteTarget () {
		if (needdied) {
			Destroy (gameObject);
		}
	}

	public static void Devitrification (GameObject g) {
		GameFadeTo f = g.GetComponent <GameFadeTo> ();

		f.FadeTo (0f);
	}

	public static void Devitrification (GameObject g, bool b) {
		if (b) {
			GameFadeTo f = g.AddComponent <GameFadeTo> ();

			f.FadeTo (0f);
		}
	}

	public static void NewObject (GameObject g, float from, float to, float time = 1f, bool flag = false) {
		GameFadeTo f = g.AddComponent <GameFadeTo>();
		f.exsprite = g.GetComponent <exSprite> ();
		// flag defaults to false, so objects set up here survive the fade unless asked otherwise.
		f.needdied = flag;

		Color c = f.exsprite.color;
		c.a = from;
		f.exsprite.color = c;

		f.FadeTo (from, to, time);
	}

}
