using UnityEngine;

/// <summary>
/// Drives the thief forward at his own speed.
/// </summary>
public class EnemyAi : MonoBehaviour {

	public float speed = 22;

	void Update () {
		GetComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
	}
}
