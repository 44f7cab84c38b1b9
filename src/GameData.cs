/*
 * Holds one shared static table of sixteen positions, all with z zero; both the array and its
 * elements can be changed by any caller.
 */
using UnityEngine;

public class GameData
{
	/// 树叶位置
	public static Vector3[] LeafingPosition = new Vector3[]{
		new Vector3(-117, 127, 0),
		new Vector3(132, 96, 0),

		new Vector3(-96, 88, 0),
		new Vector3(18, 85, 0),
		new Vector3(123, 83, 0),

		new Vector3(-128, 43, 0),
		new Vector3(36, 37, 0),

		new Vector3(-40, -17, 0),
		new Vector3(38, -28, 0),
		new Vector3(-63, -57, 0),

		new Vector3(78, -84, 0),
		new Vector3(128, -87, 0),
		new Vector3(92, -91, 0),
		new Vector3(-57, -95, 0),

		new Vector3(70, -182, 0),
		new Vector3(-104, -206, 0),
	};
}
