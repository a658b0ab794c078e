using UnityEngine;

/// <summary>
/// Drives a traffic car forward at carControlls.EnemyCarSpeed.
/// </summary>
public class enemycarMovement : MonoBehaviour {

	public static bool InboostHited;

	void Update () {
		Rigidbody body = GetComponent<Rigidbody>();
		body.velocity = new Vector3(carControlls.EnemyCarSpeed, body.velocity.y, body.velocity.z);
	}
}
