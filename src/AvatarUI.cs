/*
 * Fills and empties an avatar slot icon. Start reads the slot's TYPE from the last character of
 * the object name and registers with GameSportLevel. A touch spawns that role through
 * InstanceOneRole and marks the slot empty with TYPE -1. GoBackIcon refills an empty slot and
 * animates the icon home to sourcePos, or passes the request back to GameSportLevel when the slot
 * is taken.
 */
using UnityEngine;

public class AvatarUI : TouchBaseSport
{
	public exSprite avatarSprite;
	public exSprite showSprite;

	public exSpriteAnimation shanAnim;
	public exSprite shanSprite;
	
	[HideInInspector]
	private int firstFrame = 0;
	
	Vector3 sourcePos;
	
	int TYPE = -1;

	void Start()
	{
		// The last character of the name minus '0', minus 1, gives TYPE: a name ending in '3'
		// gives 2, and one ending in '1' gives 0.
		TYPE = name[name.Length - 1] - '0' - 1;
		showSprite.SetSprite(showSprite.atlas, GameSportLevel.Single.GetAvatarIconBGIndex(TYPE)); 
		GameSportLevel.Single.AddAvatarUIScriptList(this , TYPE);
	}

	public override void OnUpdate()
	{
		// firstFrame counts 0, 1, 2 and then stops at -1, so sourcePos is read on the second
		// update, once the icon has settled at its layout position.
		if (firstFrame >= 0) {
			firstFrame++;
			if (firstFrame >= 2) {
				firstFrame = -1;
				sourcePos = avatarSprite.transform.position;
			}
		}
	}
	
	public void ShowShanShan()
	{
		if(TYPE != -1)
		{
			shanAnim.PlayDefault();
			shanSprite.enabled = true;
		}
	}

	public override bool OnTouchDown( Vector3 T )
	{
		// The shared touch-one flag lets only one avatar be picked at a time; OnTouchOver releases
		// it.
		if (TYPE != -1 && !GetTouchOne()) {
			SetTouchOne(true, this);
			GameSportLevel.Single.InstanceOneRole(TYPE, T);
			avatarSprite.enabled = false;
			shanSprite.enabled = false;
			// TYPE -1 marks the slot as empty, so IsEmptyAvatar returns true and ShowShanShan does
			// nothing.
			TYPE = -1;
		}
		return false;
	}
	
	public override void OnTouchOver( Vector3 T )
	{
		SetTouchOne(false, null);
	}

	public void GoBackIcon(int type, Vector3 DP)
	{
		// An occupied slot hands the request back to GameSportLevel so it can find another empty
		// slot.
		if (!IsEmptyAvatar()) {
			GameSportLevel.Single.SearchWhichEmpty(type, DP);
			return;
		} 
		 
		avatarSprite.enabled = true;
		TYPE = type;
		avatarSprite.SetSprite(avatarSprite.atlas, GameSportLevel.Single.GetAvatarIconIndex(type)); 
		// Keeps the sprite's own z and takes only x and y from DP; the icon then moves back to
		// sourcePos and shrinks from 1.3 to 1 over 0.5 s.
		DP.z = avatarSprite.transform.position.z;
		avatarSprite.transform.position = DP;
		iTween.MoveTo(avatarSprite.gameObject, sourcePos, 0.5f);
		avatarSprite.transform.localScale = Vector3.one * 1.3f;
		iTween.ScaleTo(avatarSprite.gameObject, Vector3.one, 0.5f);
	}
	
	public bool IsEmptyAvatar()
	{
		if (TYPE == -1) {
			return true;
		}
		return false;
	}
}
