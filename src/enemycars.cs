using UnityEngine;

/// <summary>
/// Brings the traffic: once runOnce is set, every timeIntrevalOnAccArj seconds the next car in turn
/// comes in ahead of the hero car, in the next lane.
/// </summary>
public class enemycars : MonoBehaviour {

	public static enemycars mee;
	public float timeIntrevalOnAccArj = 2;
	public bool runOnce;
	public GameObject[] cars;
	public float[] lanes = {-3.5f, 0, 3.5f};
	public float carsAhead = 70;
	int nextCar;
	float sinceLastCar;

	void Awake () {
		mee = this;
	}

	void Update () {
		if (!runOnce) {
			return;
		}
		sinceLastCar += Time.deltaTime;
		if (sinceLastCar < timeIntrevalOnAccArj) {
			return;
		}
		sinceLastCar = 0;
		GameObject car = cars[nextCar % cars.Length];
		Vector3 hero = carControlls.mee.transform.position;
		car.transform.position = new Vector3(hero.x + carsAhead, 0, lanes[nextCar % lanes.Length]);
		car.GetComponent<Collider>().isTrigger = false;
		car.GetComponent<enemycarMovement>().enabled = true;
		car.SetActive(true);
		nextCar++;
	}
}
