// Stand-ins for the Facebook sign-in button (FBLoginButton) and sharing (FBMainMenu): sign-in and
// sharing are not available here. The login's callback, HighwayMenu.CheckForSecondCar, is reached by
// the host's `send` command, as the SDK would reach it.
using UnityEngine;

public class FBLoginButton
{
	public static FBLoginButton Obj = new FBLoginButton();
	public void OnMouseDown() { Debug.Log("FBLoginButton: sign-in is not available here"); }
}

public class FBMainMenu
{
	public static FBMainMenu Instance = new FBMainMenu();
	public void ShareLevelCompleteNormal() { Debug.Log("FBMainMenu: sharing is not available here"); }
}
