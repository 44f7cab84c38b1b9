/*
 * Lays out immediate-mode GUI buttons with purchase-related labels in two columns. Each button is
 * 40 high and rows are 50 apart; the button handlers are empty.
 */
using UnityEngine;

public class GameLoadingLevel : MonoBehaviour
{
	void Awake()
	{
		
	}
	
	void OnGUIUI()
	{
		float ly = 10;
		float lx = 20;
		float WW = 210;
		
		if (GUI.Button(new Rect(lx, ly, WW, 40), "Get Can Make Payments")) {
		}
		
		// ly += 50 inside the argument moves down one row before the Rect is built.
		if (GUI.Button(new Rect(lx, ly += 50, WW, 40), "Get Product Data")) {
		}
		
		if (GUI.Button(new Rect(lx, ly += 50, WW, 40), "Restore Completed Transactions")) {
		}

		// lx becomes 20 + 20 + 210 = 250, so the second column starts 20 px past the first
		// column's right edge at 230.
		lx += lx + WW;
		
		ly = 10;
		
		if (GUI.Button(new Rect(lx, ly, WW, 40), "Purchase Product 1")) {
		}
		
		if (GUI.Button(new Rect(lx, ly += 50, WW, 40), "Purchase Product 2")) {
		}
		
		if (GUI.Button(new Rect(lx, ly += 50, WW, 40), "Purchase Subscription")) {
		}
		
		if (GUI.Button(new Rect(lx, ly += 50, WW, 40), "Get Saved Transactions")) {
		}
	}
}
