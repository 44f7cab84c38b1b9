/*
 * A watering can that the player drags. Pressing scales it to 1.1, tilts it 45 degrees, starts the
 * Transmitter spray and plays its AudioSource. Release or drag-out reverses this and pauses the
 * sound, and the first press asks the hand to retract.
 */
using UnityEngine;

public class MoveWaterScript : TouchSingleBase<MoveWaterScript>
{
	AudioSource sound;
	
	private OnHandScript handObject;
	private float scaleXiShu = 1.1f;
	bool handback = true;
	
	void Start()
	{
		// The AudioSource fetched here is the one the press and release handlers play and pause.
		sound = GetComponent<AudioSource>();
	}

	public override bool OnTouchDown( Vector3 T )
	{
		// handback makes the hand retract only on the first press.
		if (handback) {
			handback = false;
			if (handObject != null) {
				handObject.GetLastOneSeek();
			}
		}
		MoreThanLarger(); 
		return true;
	}

	public override bool OnTouchMove( Vector3 T )
	{
		T = FollowPosition(T);
		return true;
	}
	
	public override void OnTouchUp( Vector3 T )
	{
	}

	public override void OnTouchOver( Vector3 T )
	{
		MoreLessSmaller();
	}
	
	public override void OnDragOut ()
	{
		MoreLessSmaller();
	}
	
	public void InitIsAWater(OnHandScript hand)
	{
		handObject = hand;
	}

	void MoreThanLarger()
	{
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, Vector3.one * scaleXiShu, 0.5f);
		iTween.RotateTo(gameObject, new Vector3(0, 0, 45f), 0.5f);
		// The spray runs only while the can is held down, since MoreLessSmaller turns it off
		// again.
		Transmitter.Single.SetShootWater(true);
		sound.Play();
	}

	void MoreLessSmaller()
	{
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, Vector3.one, 0.5f);
		iTween.RotateTo(gameObject, Vector3.zero, 0.5f);
		Transmitter.Single.SetShootWater(false);
		sound.Pause();
	}
}
