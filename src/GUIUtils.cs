using UnityEngine;

public class GUIUtils {

	/// <summary>
	/// Finds the active object of that name and fits its GUITexture's pixel inset, laid out for the
	/// design resolution, to the screen.
	/// </summary>
	public static GUITexture FindAndFit(string name){
		GUITexture gui = GameObject.Find(name).GetComponent<GUITexture>();
		gui.pixelInset = ScaleController.scaledRect(gui.pixelInset.x, gui.pixelInset.y, gui.pixelInset.width, gui.pixelInset.height);
		return gui;
	}
}
