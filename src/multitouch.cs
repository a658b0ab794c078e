using UnityEngine;

/// <summary>
/// The play-area buttons: each flag is true while a touch is held on its button, and accelG and
/// deAccelG also while the up or down arrow key is held.
/// </summary>
public class multitouch : MonoBehaviour {

	public static bool accelG;
	public static bool deAccelG;
	public static bool TouchBoosterEnable;
	public GUITexture accelerateBtn;
	public GUITexture brakeBtn;
	public GUITexture boosterBtn;

	void Update () {
		accelG = held(accelerateBtn) || Input.GetKey(KeyCode.UpArrow);
		deAccelG = held(brakeBtn) || Input.GetKey(KeyCode.DownArrow);
		TouchBoosterEnable = held(boosterBtn);
	}

	bool held (GUITexture button) {
		return Input.GetMouseButton(0) && button.GetScreenRect().Contains(Input.mousePosition);
	}
}
