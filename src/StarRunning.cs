/*
 * Animates one star: InitStarObject(Vector3) places it small and tilted with a random texture and
 * a hidden sprite, then after a short random delay the parameterless overload shows, grows,
 * straightens, fades and destroys it.
 */
using UnityEngine;

public class StarRunning : MonoBehaviour {
	public Texture [] texture;
	int Length;

	exSprite exsprite;
	// Use this for initialization

	void Awake () {
		if (texture != null) {
			Length = texture.Length;
		}
	}

	void Start () {
		if (exsprite == null) {
			exsprite = gameObject.GetComponent <exSprite> ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	Texture getRandomTexture () {
		// Length stays 0 when texture is unassigned or empty, since Awake copies the length only
		// from a non-null array.
		if (Length == 0) {
			Debug.LogError ("starRunning texture null !");
			return null;
		}

		// Integer Random.Range excludes the upper bound, so any index 0..Length-1 can be picked.
		return texture [Random.Range (0, Length)];
	}

	public void InitStarObject () {
		
		GameObject g = gameObject;

		// Integer range 7..11 divided by 10 gives a final scale of 0.7 to 1.1.
		float t = Random.Range (7, 12) / 10f;

		exsprite.enabled = true;

		iTween.ScaleTo (g, iTween.Hash ("easetype", iTween.EaseType.easeOutCubic,
		                                "time", 1f,
		                                "scale", new Vector3 (t, t, 1),
		                                "oncomplete", "OnCompleteScale"
		                                )
		                );

		iTween.RotateTo (g, iTween.Hash ("easetype", iTween.EaseType.easeOutBack,
		                                 "time", 1.5f,
		                                 "rotation", new Vector3 (0,  0)
		                                 )
		                 );

		// The fade waits 1 s, until the scale-up ends, then takes 0.5 s; its completion destroys
		// the star.
		iTween.ValueTo (g, iTween.Hash ("onupdate", "onValueupdate",
		                                "from", 1f,
		                                "to", 0f,
		                                "time", 0.5f,
		                                "delay", 1f,
		                                "oncomplete", "onCompleteiTween",
		                                "oncompletetarget", gameObject
		                                )
		                );
	}

	public void InitStarObject (Vector3 T) {
		
		tempT = T;
		
		transform.position = tempT;
		
		transform.localScale = new Vector3 (0.5f, 0.5f, 1);
			
		transform.eulerAngles = new Vector3(0f, 0f, 80f);

		renderer.material.mainTexture = getRandomTexture ();

		// Integer range 2..5 gives a delay of 0.2, 0.3, 0.4 or 0.5 s.
		Invoke ("InitStarObject", Random.Range (2, 6) / 10f);

		// getSprite is needed because this runs right after Instantiate, before Start has fetched
		// the sprite.
		getSprite ().enabled = false;
	}

	Vector3 tempT;

	void onValueupdate (float t) {
		Color c = exsprite.color;
		
		c.a = t;
		exsprite.color = c;
	}

	void onCompleteiTween () {
		Destroy (gameObject);
	}

	exSprite getSprite () {
		if (exsprite == null) {
			exsprite = gameObject.GetComponent <exSprite> ();
		}

		return exsprite;
	}
}
