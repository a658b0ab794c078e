using UnityEngine;

/// <summary>
/// The road's track changer; camfollow resets its count at each start.
/// </summary>
public class PathChanger : MonoBehaviour {

	public static int TracksCalledtimes;
}
