/*
 * Handles trash-box hit tests and star effects. Box bounds are cached in Start, so boxes moved
 * later are not seen. Each star effect increments a counter, and from the tenth call on each call
 * schedules a final effect one second later. That effect then switches to scene level 1 two
 * seconds after.
 */
using UnityEngine;

public class GameTrash : Singleton<GameTrash> {

	//小垃圾箱
	public GameObject[] TrashBoxObject;
	private Bounds[] TrashBoxBounds;
	public GameObject StarEffect;
	public GameObject GloalEffect;
	public GameObject[] UIScaleObject;
	private int countEffect = 0;

	// Use this for initialization
	void Start () {
		foreach(GameObject g in UIScaleObject)
		{
			Configuration.SetToUIScale(g);
		}

		TrashBoxBounds = new Bounds[TrashBoxObject.Length];
		for(int i=0;i<TrashBoxObject.Length;i++)
		{
			TrashBoxBounds[i] = TrashBoxObject[i].GetComponent<BoxCollider>().bounds;
		}
	}
	
	public bool IsHitTrashBoxBound(Vector3 T, int x)
	{
		// An out-of-range box index counts as a miss instead of throwing.
		if(x<0 || x>=TrashBoxBounds.Length)
		{
			return false;
		}
		Bounds bd = TrashBoxBounds[x];
		return (bd.Contains(T));
	}

	public void PlayStarEffect(Vector3 T)
	{
		Instantiate(StarEffect,T,Quaternion.identity);

		// Every call at or past the tenth schedules another PlayGloalEffect.
		if(++countEffect>=10)
		{
			Invoke("PlayGloalEffect",1);
		}
	}

	public void PlayStarEffect(int x)
	{
		Vector3 T = TrashBoxObject[x].transform.position;
		T.z = -0.02f;
		PlayStarEffect(T);
	}

	private void PlayGloalEffect()
	{
		Instantiate(GloalEffect);
		Invoke("EndGameRunning",2);
		HGSound.sound_tr_double();
	}

	//结束游戏
	private void EndGameRunning()
	{
		GameSelectScript.Single.GotoSceneLevel(1);
	}
}
