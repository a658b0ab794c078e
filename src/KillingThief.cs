using UnityEngine;

/// <summary>
/// Holds the caught thief still.
/// </summary>
public class KillingThief : MonoBehaviour {

	void Update () {
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
