using UnityEngine;

public class TestScript : MonoBehaviour {

	public GameObject closeScreen;

	public GameObject ParticleStarSystem;
	public ParticleSystem syteml;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			InstanceObject();
		}
	}

	private void InstanceObject()
	{
		Instantiate(ParticleStarSystem);
	}
}
