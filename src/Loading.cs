using UnityEngine;
using System.Collections;

/// <summary>
/// The "loading" scene's script. Scene changes come here with levelName set, and it loads that scene
/// one frame later; loadNow is set once the load is asked for.
/// </summary>
public class Loading : MonoBehaviour {

	public static string levelName = "Menu";
	public static bool loadNow;

	void Start () {
		StartCoroutine("loadLevel");
	}

	IEnumerator loadLevel(){
		yield return null;
		loadNow = true;
		Application.LoadLevel(levelName);
	}
}
