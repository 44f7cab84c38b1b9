using UnityEngine;

public class Configuration
{
	public const string TAG_Broom = "Broom";
	public const string TAG_Dustpan = "Dustpan";

	[System.Serializable]
	public class AreaBound
	{
		public Bounds bound;
	}

	/// 场景名: 0 is the title, 1 the level select, 2 to 5 the games.
	static string[] LEVEL_NAME = new string[]{"Loading", "Select", "Weed", "Trash", "Garden", "Sport"};

	public static string getLevelString(int x)
	{
		return LEVEL_NAME[x];
	}

	/// -1 for a scene that is not listed.
	public static int getLevelNumber(string name)
	{
		return System.Array.IndexOf(LEVEL_NAME, name);
	}

	/// <summary>
	/// The scenes are laid out for 1024x768 at orthographic size 384 (4:3). Another view width
	/// scales the object in x and y by the same ratio.
	/// </summary>
	public static void SetToUIScale(GameObject g)
	{
		Camera mcamera = Camera.main;
		float s = mcamera.orthographicSize * mcamera.aspect * 2 / 1024f;
		Vector3 T = g.transform.localScale;
		T.x *= s;
		T.y *= s;
		g.transform.localScale = T;
	}
}
