using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One hole of the garden. It takes a seed, then fertilizer, then water until its plant grows.
/// The holes are kept in a static list, as SportBase keeps its sports.
/// </summary>
public class Filling : MonoBehaviour
{
	/// The seed is set into this object.
	public GameObject kengObject;
	/// Hidden until the plant grows; its atlas holds one plant for each seed type, in order.
	public exSprite plant;

	private static List<Filling> fillinglist = new List<Filling>();
	/// Drops a fertilized hole takes before its plant grows.
	const int MAX_WATER = 30;

	//0 空, 1 种子, 2 肥料, 3 长出
	private int state = 0;
	private int type = -1;
	private int water = 0;

	void Awake()
	{
		fillinglist.Add(this);
	}

	void OnDestroy()
	{
		fillinglist.Remove(this);
	}

	private bool IsHitBounds(Vector3 P)
	{
		Bounds b = collider.bounds;
		P.z = b.center.z;
		return b.Contains(P);
	}

	/// The hole under P that has no seed yet, or null.
	public static Filling JudgeIsnotExistBounds(Vector3 P)
	{
		foreach (Filling e in fillinglist) {
			if (e.state == 0 && e.IsHitBounds(P)) {
				return e;
			}
		}
		return null;
	}

	/// Takes the seed of the given type and asks the hand for the next one.
	public void ActiveFillingState(int t)
	{
		state = 1;
		type = t;
		OnHandScript.Single.InitPassSeekObject();
	}

	/// Fertilizes the seeded hole under P and gives its index, else -1. When every hole is
	/// fertilized, the hand brings the water.
	public static int JudgeIsMuckBounds(Vector3 P)
	{
		for (int i = 0; i < fillinglist.Count; i++) {
			Filling e = fillinglist[i];
			if (e.state == 1 && e.IsHitBounds(P)) {
				e.state = 2;
				HGSound.sound_gr_muck();
				if (fillinglist.TrueForAll(f => f.state >= 2)) {
					OnHandScript.Single.InitWaterObject();
				}
				return i;
			}
		}
		return -1;
	}

	/// The index of the hole under P, else -1. A fertilized hole counts the drop and grows its
	/// plant after MAX_WATER of them.
	public static int JudgeIHitBounds(Vector3 P)
	{
		for (int i = 0; i < fillinglist.Count; i++) {
			Filling e = fillinglist[i];
			if (e.IsHitBounds(P)) {
				if (e.state == 2 && ++e.water >= MAX_WATER) {
					e.Growing();
				}
				return i;
			}
		}
		return -1;
	}

	private void Growing()
	{
		state = 3;
		plant.SetSprite(plant.atlas, type);
		plant.enabled = true;
		HGSound.sound_gr_growing();
		if (fillinglist.TrueForAll(f => f.state == 3)) {
			foreach (Filling e in fillinglist) {
				GameGardenLevel.Single.ShowMonster(e.plant.transform.position);
			}
		}
	}
}
