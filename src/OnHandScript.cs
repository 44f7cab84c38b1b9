/*
 * Hands tools to the player. Start collects the objects tagged "seek", builds a list of their
 * indices, and starts handing out seeds after 2 s. Each hand-out slides the hand to x 470 and, 0.6
 * s later, detaches a random unused seed and makes it draggable. The seed's first touch calls
 * GetLastOneSeek to slide the hand back to x 900. Once the list is empty, it plays a global effect
 * and, after 1.5 s, passes the muck tool the same way; InitWaterObject does this for water.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnHandScript : Singleton<OnHandScript>
{
	public GameObject GLOALEFFECT;

	public exSprite waterObject;
	public GameObject WaterGameObject;

	public exSprite muckObject;
	public GameObject MuckGameObject;
	
	GameObject[] listSeek;
	/// <summary>
	/// far_dis and nar_dis are the x positions for the retracted hand and the reaching hand.
	/// </summary>
	float far_dis = 900f;
	float nar_dis = 470f;
	
	List<int> randomlist = new List<int>();

	void Start()
	{
		listSeek = GameObject.FindGameObjectsWithTag("seek");
		InitRandomList();
		Invoke("InitPassSeekObject", 2f);
	}
	
	public void InitPassSeekObject()
	{
		// An empty list means every seed has been handed out.
		if (randomlist.Count <= 0) {
			Instantiate(GLOALEFFECT);
			HGSound.sound_gr_eff();
			Invoke("InitMuckGameObject", 1.5f); 
			return;
		} 
		
		Vector3 mT = transform.position;
		mT.x = nar_dis;
		iTween.MoveTo(gameObject, mT, 0.5f);
		// The 0.6 s delay lets the 0.5 s slide finish first.
		Invoke("InstanceSeekObject", 0.6f);
	}

	private void InstanceSeekObject()
	{
		HGSound.sound_util_pass();
		int index = getRandomSeek();
		if (index == -1) return;
		GameObject obj = listSeek[index];
		Vector3 mT = obj.transform.position;
		mT.z = 0f;
		obj.transform.position = mT;
		// The 80 by 80 collider gives the seed its touch area, and the list index becomes the
		// seed's type.
		BoxCollider br = obj.AddComponent<BoxCollider>();
		br.size = new Vector3(80f, 80f, 2f);
		MoveObjectScript mos = obj.AddComponent<MoveObjectScript>();
		mos.InitIsASeek(this, index);
		// Unparenting leaves the seed in place when the hand slides away.
		obj.transform.parent = null;
	}
	
	public void InitWaterObject()
	{
		waterObject.enabled = true;
		Vector3 mT = transform.position;
		mT.x = nar_dis;
		iTween.MoveTo(gameObject, mT, 0.5f);
		Invoke("PassWaterObject", 0.6f);
	}
	
	private void InitMuckGameObject()
	{
		muckObject.enabled = true;
		Vector3 mT = transform.position;
		mT.x = nar_dis;
		iTween.MoveTo(gameObject, mT, 0.5f);
		Invoke("PassMuckObject", 0.6f);
	}
	
	private void PassWaterObject()
	{
		HGSound.sound_util_pass();
		GameObject objTemp = Instantiate(WaterGameObject, waterObject.transform.position, Quaternion.identity) as GameObject;
		MoveWaterScript js = objTemp.GetComponent<MoveWaterScript>();
		js.InitIsAWater(this);
		// Destroying the exSprite removes only that component; the hand's GameObject stays.
		Destroy(waterObject);
	}
	
	private void PassMuckObject()
	{
		HGSound.sound_util_pass();
		GameObject objTemp = Instantiate(MuckGameObject, muckObject.transform.position, Quaternion.identity) as GameObject;
		// The muck prefab gets MoveMuckScript added here, while the water prefab must already
		// carry MoveWaterScript.
		MoveMuckScript js = objTemp.AddComponent<MoveMuckScript>();
		js.InitIsMuck(this);
		Destroy(muckObject);
	}
	
	private void InitRandomList()
	{
		// 获取随机的List
		for (int i = 0; i < listSeek.Length; i++) {
			randomlist.Add(i);
		} 
	}
	
	private int getRandomSeek()
	{
		int c = randomlist.Count;
		if (c <= 0) {
			return -1;
		}
		
		// The random pick is removed from the list, so each seed comes out once: with [0,1,2] and
		// a roll of 1, it returns 1 and leaves [0,2].
		int index = Random.Range(0, c); 
		int index1 = randomlist[index];
		randomlist.RemoveAt(index);
		return index1; 
	}
	
	public void GetLastOneSeek()
	{
		Vector3 mT = transform.position;
		mT.x = far_dis;
		iTween.MoveTo(gameObject, mT, 0.5f);
	}
}
