using UnityEngine;

/// <summary>
/// The intro ride: while isstart, moves the camera to each waypoint in turn, then hands the camera
/// back to camfollow and switches itself off.
/// </summary>
public class wpobstacle : MonoBehaviour {

	public static wpobstacle mee;
	public Transform[] waypoints;
	public int targetwaypoint;
	public bool isstart = true;
	public int count;
	public float speed = 30;

	void Awake () {
		mee = this;
	}

	void Update () {
		if (!isstart) {
			return;
		}
		Transform waypoint = waypoints[targetwaypoint];
		transform.position = Vector3.MoveTowards(transform.position, waypoint.position, speed * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, waypoint.rotation, Time.deltaTime * 2);
		if (Vector3.Distance(transform.position, waypoint.position) < 0.01f) {
			targetwaypoint++;
			count++;
			if (targetwaypoint >= waypoints.Length) {
				camfollow.gameInintro = false;
				GetComponent<camfollow>().enabled = true;
				enabled = false;
			}
		}
	}
}
