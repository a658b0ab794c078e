// Stand-in for the ad and remote-config service (gameConfigs): ad requests are printed, not shown, and
// the remote lists and texts stay empty until the host sets them.
using System.Collections.Generic;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public const int MENU_page = 0, LEVELCOMPLETE_page = 1, LEVELFAIL_page = 2;
	public static float LcAdDelay = 0;
	public static List<int> ShareLevels_ex = new List<int>(), RateLevels_ex = new List<int>();
	public static string Share_text = "", Rate_text = "";
	static readonly string[] pages = { "menu", "level complete", "level fail" };

	void Awake() { mee = this; }

	public void runActions(int page, int count)
	{
		Debug.Log("gameConfigs: " + pages[page] + " ad requested (" + count + "); ads are not shown here");
	}

	public static void moreGames() { Application.OpenURL("market://search?q=pub:Example+Games"); }
}
