/*
 * A level-select icon that starts taking touches 3 s after Start. The character at index 4 of the
 * object name picks both the pressed sprite and the level. A press shows the pressed sprite, and
 * the release then opens the level. The static hasSelect stops other icons from reacting once one
 * is chosen, and it is reset on destroy.
 */
using UnityEngine;

public class SelectIcon : TouchBase
{
	private bool whohadSelect = false;

	private exSprite sp;
	private int old = 0;
	private int now = 0;

	private bool isclick = false;
	private static bool hasSelect = false;
	
	string clickname = "sel_icon_clk_";
	int level = 2;

	void Start()
	{
		CloseTouchEvent();
		Invoke("OpenTouchEvent", 3.0f);
		sp = GetComponent<exSprite>();
		// A name whose fifth character is '1' gives "sel_icon_clk_1" and level 2 + 1 = 3.
		clickname += name[4];
		level += name[4] - '0';
		
		old = sp.index;
		now = sp.atlas.GetIndexByName(clickname);
	}
	
	void OnDestroy()
	{
		hasSelect = false;
	}

	public override bool OnTouchDown( Vector3 T )
	{
		// Touches are ignored while a cross-advertisement or the purchase view is showing.
		if(GameObject.Find("__CrossAdvertisement"))
		{
			return false;
		}
		
		if(GameIapControl.IsStateOfShow())
		{
			return false;
		}
		
		if (hasSelect) {
			return false;
		}
		
		whohadSelect = true;
		sp.SetSprite(sp.atlas, now);
		return true;
	}
	
	public override void OnTouchUp( Vector3 T )
	{
		if (whohadSelect) {
			// isclick keeps the pressed sprite in place after the release.
			isclick = true;
			CloseTouchEvent();
			hasSelect = true;
			HGSound.sound_load_select();
			GameSelectScript.Single.GotoSceneLevel(level);
		}
	}

	public override void OnTouchOver( Vector3 T )
	{
		if (!isclick) {
			sp.SetSprite(sp.atlas, old);
		}
		whohadSelect = false;
		// Leaving the icon also clears the shared hasSelect flag.
		hasSelect = false;
	}
	
	public override void OnDragOut ()
	{
		whohadSelect = false;
		if (!isclick) {
			sp.SetSprite(sp.atlas, old);
		}
	}
}
