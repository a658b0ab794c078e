using UnityEngine;

/// <summary>
/// Holds the chase's thieves, sounds and HUD texts, and begins each mission. It is disabled in the
/// scene: camfollow.completetween calls Start, and camfollow.callingNewTheiff calls CallTheNewTheif.
/// </summary>
public class AllPaths : MonoBehaviour {

	public static AllPaths mee;
	public GameObject soundHolder1;
	public GameObject soundHolder2;
	public AudioClip smallhitting;
	public AudioClip bighitting;
	public AudioClip levelup;
	public AudioClip carenginestart;
	public AudioClip sierene;
	// One entry per thief, indexed by rrc.
	public GameObject[] Thiefs_go;
	public GameObject[] policentheif_go;
	public GameObject[] theifbooster_go;
	public GUIText sppedtext;
	public GUIText oboxx;
	public GUIText oboxx2;
	public static int rrc;
	public static bool ShowTheif;
	public static bool CamTargettoTheif;
	// How far ahead of the hero car a new thief comes in.
	public float theifAhead = 60;

	void Awake () {
		mee = this;
	}

	/// <summary>
	/// The first mission, with the first thief where the scene placed him.
	/// </summary>
	public void Start () {
		rrc = 0;
		beginMission();
	}

	/// <summary>
	/// The next mission: the next thief in turn, placed ahead of the hero car.
	/// </summary>
	public void CallTheNewTheif () {
		rrc = (rrc + 1) % Thiefs_go.Length;
		Vector3 hero = carControlls.mee.transform.position;
		Thiefs_go[rrc].transform.position = new Vector3(hero.x + theifAhead, Thiefs_go[rrc].transform.position.y, hero.z);
		beginMission();
	}

	void beginMission () {
		Thiefs_go[rrc].SetActive(true);
		Thiefs_go[rrc].GetComponent<EnemyAi>().enabled = true;
		Thiefs_go[rrc].GetComponent<KillingThief>().enabled = false;
		theifbooster_go[rrc].SetActive(true);
		foreach (GameObject bar in GameObject.FindGameObjectsWithTag("Health1")) {
			bar.transform.localScale = new Vector3(bar.transform.localScale.x, bar.transform.localScale.y, 0.5f);
		}
		HighwayMenu.RewardAmount = HighwayMenu.RewardsToEarn[rrc];
		camfollow.missionCompleteShowed = false;
		// The briefing comes up on camfollow's next Update.
		ShowTheif = false;
		camfollow.AssigingTask = true;
	}
}
