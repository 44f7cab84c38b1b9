/*
 * Spawns a copy of the text prefab for each offset in starPostion and starts its star animation at
 * that offset from this object's position; when selected in the editor it marks the same points
 * with 10-unit cubes.
 */
using UnityEngine;

public class StarListPostion : MonoBehaviour {

	public GameObject text;

	public Vector3[] starPostion;

	// Use this for initialization
	void Start () {
		if (starPostion != null) {

			Vector3 tempV = transform.position;

			foreach (Vector3 temp in starPostion) {
				// Copies without a StarRunning component are still created but left unpositioned.
				GameObject obj = Instantiate(text) as GameObject;
				
				StarRunning stars = obj.GetComponent <StarRunning> ();
				if (stars != null) {
					stars.InitStarObject (temp + tempV);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDrawGizmosSelected () {
		if (starPostion != null && starPostion.Length > 0) {
						
						Vector3 temp2 = transform.position;
						foreach (Vector3 temp in starPostion) {
								Gizmos.DrawCube (temp2 + temp, new Vector3 (10, 10, 10));
						}
				}
	}
}
