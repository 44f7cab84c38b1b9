/*
 * Sprays water while isShoot is true. Every 0.1 s it spawns five copies of the prefab "one" at
 * random spawn points, each destroyed after 0.5 s. MoveWaterScript turns the spray on and off.
 */
using UnityEngine;

public class Transmitter : Singleton<Transmitter>
{
	public GameObject one;
	public Transform[] transFORM;
	int L;
	
	bool isShoot = false;
	float nowTime = 0f;
	float maxTime = 0.1f;
	
	void Start()
	{
		L = transFORM.Length;
	}
	
	void Update()
	{
		if (isShoot) {
			if (Time.time - nowTime >= maxTime) {
				nowTime = Time.time;
				RandomOneWater();
				RandomOneWater();
				RandomOneWater();
				RandomOneWater();
				RandomOneWater();
			}
		}
	}
	
	void RandomOneWater()
	{
		// Random.Range(0, 100) % L gives an index from 0 to L-1, where L is the array length taken
		// in Start.
		GameObject ob = Instantiate(one, transFORM[Random.Range(0, 100) % (L)].position, Quaternion.identity) as GameObject;
		Destroy(ob,0.5f);
	}
	
	public void SetShootWater(bool T)
	{
		isShoot = T;
	}
}
