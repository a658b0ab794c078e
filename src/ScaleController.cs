using UnityEngine;

public class ScaleController {

	// The GUI's pixel insets are laid out for a 1024 x 768 screen.
	public const float designWidth = 1024f;
	public const float designHeight = 768f;

	/// <summary>
	/// The rect scaled from the design resolution to the screen, each axis on its own.
	/// </summary>
	public static Rect scaledRect(float x, float y, float width, float height){
		float scaleX = Screen.width / designWidth;
		float scaleY = Screen.height / designHeight;
		return new Rect(x * scaleX, y * scaleY, width * scaleX, height * scaleY);
	}
}
