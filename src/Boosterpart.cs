using UnityEngine;

/// <summary>
/// A traffic car's booster part; only switched on and off.
/// </summary>
public class Boosterpart : MonoBehaviour {
}
