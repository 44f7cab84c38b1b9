/*
 * Base component with a gizmo helper that outlines an axis-aligned rectangle in the XY plane.
 */
using UnityEngine;

public class GameBase : MonoBehaviour {
	protected void drawRect(Bounds b) {
		drawRect(b.center, b.size);
	}

	protected void drawRect(Vector3 P, Vector3 T) {
		// Corners are centre ± half size, e.g. centre (0,0) and size (4,2) give (±2,±1); size z is
		// ignored.
		Vector3 leftdown = P + new Vector3(-T.x/2, -T.y/2, 0);
		Vector3 rightdown = P + new Vector3(T.x/2, -T.y/2, 0); 
		Vector3 leftup = P + new Vector3(-T.x/2, T.y/2, 0);
		Vector3 rightup = P + new Vector3(T.x/2, T.y/2, 0);
					
		Gizmos.DrawLine(leftdown, rightdown);
		Gizmos.DrawLine(leftdown, leftup);
		Gizmos.DrawLine(rightdown, rightup);
		Gizmos.DrawLine(leftup, rightup);
	}	
}
