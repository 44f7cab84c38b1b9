using UnityEngine;

public class AdapterUIScale : MonoBehaviour {

	/// 要修改的物体归纳为列表
	public GameObject[] list;

	// Use this for initialization
	void Start () {
		/// 遍历

		foreach (GameObject obj in list) {
			// Scaling is applied once in Start; objects added to list afterwards are not rescaled.
			Configuration.SetToUIScale (obj);
		}
	}
}
