/*
 * A water drop that moves left and falls faster each frame, and destroys itself 0.1 s after
 * Filling reports a hit.
 */
using UnityEngine;

public class WaterOne : MonoBehaviour
{
	private float FT = 1.5f;
	private float VX = 80f;

	void Start()
	{
		// 随机获取V
		VX = Random.Range(80, 100);
		// Integer Range(150, 200) gives 150–199, so FT starts between 1.50 and 1.99; VX is
		// likewise 80–99.
		FT = Random.Range(150, 200) / 100f;
	}

	void Update()
	{
		FT += Time.deltaTime;
		Vector3 mT = transform.position;
		
		mT.x -= Time.deltaTime * VX;
		// The drop falls by FT² per frame, and FT keeps growing, so the fall speeds up.
		mT.y -= FT * FT;
		
		transform.position = mT;
		
		int vt = Filling.JudgeIHitBounds(mT);
		if (vt >= 0) {
			Destroy(gameObject, 0.1f);
		}
	}
}
