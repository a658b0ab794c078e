using UnityEngine;

/// <summary>
/// The options page. controlNum 0 is tilt controls, read on Android only.
/// </summary>
public class OptionGui_page : MonoBehaviour {

	public static int controlNum = 0;
}
