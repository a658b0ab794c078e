// Stand-in for the Google Play billing plug-in (GoogleIAB) and the game's product list (MTSInApps):
// billing is not available here, so every purchase is answered unpaid and grants nothing.
using UnityEngine;

public static class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB: purchase of " + sku + " requested; billing is not available here, nothing was paid");
	}
}

public class MTSInApps
{
	public static MTSInApps Instance = new MTSInApps();
	public string[] allSkus = { "com.examplegames.highway3d.removeads", "com.examplegames.highway3d.unlockallvehicles" };
}
