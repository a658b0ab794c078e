/*
 * Drives the player vehicle in a highway chase. Each Update, unless a pause, help, task, intro or
 * thief-death flag is set, it reads the arrow keys (or the accelerometer on Android), sets the
 * rigidbody velocity from the static speed, ramps speed and the shared EnemyCarSpeed, and
 * refreshes the score, distance and speed texts. Trigger and collision callbacks do the game
 * events: coins and close passes add score, a pickup starts the timed booster, traffic hits shrink
 * the health bar, and ramming the thief drains its health bars and runs the level-complete
 * sequence. State is shared through static fields of this class and of camfollow, AllPaths and
 * multitouch. Start resets several statics because static values otherwise carry over from the
 * previous run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class carControlls : MonoBehaviour
{
	float brakeSpeed;
	float prevSpeed;
	float currentSpeed;
	public GameObject wheelFLTrans;
	public GameObject wheelFRTrans;
	public GameObject wheelRLTrans;
	public GameObject WheelRRTrans;
	
	float tiltAngleZ;
	Quaternion rotationd;
	
	/// <summary>
	/// Start replaces this with {12,30,15,30}. Index 0 caps EnemyCarSpeed while accelerating, and
	/// index 1 is its floor while coasting or braking.
	/// </summary>
	public int[] enemyCarSpeedArray;
	/// <summary>
	/// Floor for speed while coasting. boosterdisable raises it to 35 when a booster ends.
	/// </summary>
	public float normalSpeed = 20;
	/// <summary>
	/// Upper cap for speed while accelerating. Start sets it from highwayspeed, and the timed
	/// difficulty step in Update adds 10 to it each time.
	/// </summary>
	public static float boostSpeed = 50;
	/// <summary>
	/// Target forward (x) velocity, written into the rigidbody each frame. Update also uses it as
	/// the wheel spin in degrees per frame.
	/// </summary>
	public static float speed = 20;
	/// <summary>
	/// Scales accelerometer tilt into sideways velocity and camera roll. Start sets it to 40.
	/// </summary>
	private float tiltamount = 30;
	/// <summary>
	/// Holds "Right", "Left" or "Null". Update uses it to keep easing the yaw back toward 90
	/// degrees over the frames after an arrow key is released.
	/// </summary>
	private string ReleasedButtonIs = "Null";
	/// <summary>
	/// Shared enemy speed. The accelerating branch raises it by 0.1 per frame, and the coasting and
	/// braking branch lowers it by 1 per frame; enemyCarSpeedArray clamps both.
	/// </summary>
	public static float EnemyCarSpeed;
	
	public bool controls;
	
	private int NSpeed;
	/// <summary>
	/// Points at the instance whose Start ran last.
	/// </summary>
	public static carControlls mee;
	/// <summary>
	/// Set when Up is pressed. ShowAccel clears it; while it is set, Update pitches the nose toward
	/// -3 degrees.
	/// </summary>
	public static bool AccelwithUP;
	bool DccelWithDown;
	
	public static bool firstRun = false;
	Vector3 temp;
	Vector3 temForward;
	
	/// <summary>
	/// Lets the difficulty step fire only once while camfollow.displaySeconds stays at 40.
	/// runOnceTime re-arms it after 2 seconds.
	/// </summary>
	private bool runonce = true;
	
	/// <summary>
	/// Carbody is slerped toward the rotation of CubeLeftt, CubeRightt or CubeNormall, which serve
	/// as lean targets. This happens only for vehicle numbers 1 and 4.
	/// </summary>
	public GameObject Carbody;
	public GameObject CubeLeftt;
	public GameObject CubeRightt;
	public GameObject CubeNormall;
	public GameObject CarCam_obj;
	private Rect temppos;
	
	public AudioClip crashsound;
	
	public AudioClip skidsound;
	public AudioClip coinsound;
	
	public AudioClip levelfailsound;
	
	private GameObject coinsobj;
	private GameObject skidobj;
	private GameObject crashsoundobj;
	
	/// <summary>
	/// The local z scale of this object is the player's health: 0.5 is full, and traffic hits
	/// remove 0.1 each.
	/// </summary>
	public GameObject HealthBar_go;
	
	public GameObject EngineSmoke;
	public GameObject ScidMarks;
	
	public GameObject BikeChar;
	/// <summary>
	/// Starting value of boostSpeed. callcongrats restores it after a level is completed.
	/// </summary>
	public int highwayspeed;
	
	void Start ()
	{
		// Static fields persist between scene loads, so every flag and speed that later code
		// changes is put back here before the first Update.
		justhitted = false;
		speed = 20;
		boostSpeed = highwayspeed;
		camfollow.gameInintro = true;
		this.GetComponent<AudioSource> ().Play();
		blinking = false;
		coinsobj= GameObject.Find("Coinssound");
		skidobj= GameObject.Find("Skidobj");
		crashsoundobj= GameObject.Find("crashpbj");
		CarCam_obj.SetActive(false);
		boostereffect.SetActive(false);
		BoosterIs = false;
		// Turns collisions between layers 8 and 9 back on. The booster pickup turns them off, and
		// the setting is global, so it would otherwise outlast the level.
		Physics.IgnoreLayerCollision(8, 9, false);
		AccelwithUP = false;
		firstRun = false;
		mee = this;
		controls = true;
		tiltamount = 40;
		// Remembers the cap so boosterdisable can restore boostSpeed when a booster ends.
		acualBoostSpeed = boostSpeed;
		enemyCarSpeedArray = new int[]{12,30,15,30};
		EngineSmoke.SetActive(false);
	}
	
	
	/// <summary>
	/// True for two seconds after ramming the thief; resetTheif clears it.
	/// </summary>
	public bool hittingBack;
	
	
	void OnTriggerEnter(Collider obj)
	{
		// Entering an enemy car's trigger starts BonusCoins. If the car is still within 14 units
		// 0.3 seconds later, it awards a close-pass bonus.
		if(obj.gameObject.tag == "enemycars")
		{
			StartCoroutine(BonusCoins(obj));
		}
		if(obj.gameObject.tag == "Coinss")
		{
			// Coins give 10 points. BonusCoins skips the bonus for this tag, but its last step
			// reactivates the coin, 2.3 seconds after it is hidden below.
			levelScore += 10;
			
			coinsobj.GetComponent<AudioSource>().clip=coinsound;
			coinsobj.GetComponent<AudioSource>().PlayOneShot(coinsound);
			StartCoroutine(BonusCoins(obj));
			obj.gameObject.SetActive(false);
		}
		
		
		if(obj.gameObject.tag == "Boosterr")
		{
			// The booster refills health to 0.5. It moves every booster pickup 30 units down
			// (boosterdisable lifts them back) and ignores layer 8–9 collisions for the boost.
			HealthBar_go.transform.localScale = new Vector3 (HealthBar_go.transform.localScale.x, HealthBar_go.transform.localScale.y, 0.5f);
			GameObject[] boosters = GameObject.FindGameObjectsWithTag("Boosterr");
			foreach (GameObject booster in boosters) {
				booster.transform.position = new Vector3(booster.transform.position.x,booster.transform.position.y-30,booster.transform.position.z);
			}
			BoosterIs = true;
			Physics.IgnoreLayerCollision(8, 9);
			boostereffect.SetActive(true);
			camfollow.mee.aireffect.SetActive(true);
			camfollow.BoosterGui.enabled = true;
			StartCoroutine("boosterdisable");
		}
		
		if(obj.gameObject.tag == "Timerr")
		{
			print("hited timerr " + camfollow.displaySeconds2);
			// Adds 20 to the countdown. If more than 40 displayed seconds remain, it also adds a
			// minute and shows 59: for example, 45 seconds becomes one more minute and 59.
			camfollow.countDownSeconds += 20;
			if (camfollow.displaySeconds2 > 40) {
				camfollow.displayMinutes2++;
				camfollow.displaySeconds2 = 59;
			}
			print("hited timerr " + camfollow.displaySeconds2);
		}
	}
	IEnumerator hittedstop(Collision collided)
	{
		// After 0.2 seconds, the hit car becomes a trigger so it cannot collide again. It is then
		// blinked off, on and off over 0.2 seconds and left hidden. BonusCoins reactivates it
		// later, so the car must carry both Boosterpart and enemycarMovement.
		yield return new WaitForSeconds(0.2f);
		justhitted = false;
		
		collided.collider.isTrigger = true;
		collided.gameObject.SetActive(false);
		collided.gameObject.GetComponent<Boosterpart>().enabled = false;
		collided.gameObject.GetComponent<enemycarMovement>().enabled = true;
		yield return new WaitForSeconds(0.1f);
		collided.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		collided.gameObject.SetActive(false);
	}
	public void caranims()
	{
		
	}
    void OnCollisionEnter(Collision collided)
    {
		if(collided.gameObject.tag == "enemycars")
		{
			// The check runs before the 0.1 is subtracted. Smoke appears on the fifth hit, when z
			// is 0.1, and goes away once a booster refills the bar.
			if(HealthBar_go.transform.localScale.z<0.15f)
			{
				EngineSmoke.SetActive(true);
			}
			else
				EngineSmoke.SetActive(false);
			if(HealthBar_go.transform.localScale.z > 0.05f)
			{
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.smallhitting;
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot(AllPaths.mee.smallhitting);
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.5f;
				
				
				// Each traffic hit takes 0.1 off the z scale, so a full bar of 0.5 allows five
				// hits. The next hit fails the level. Five float steps of 0.1 leave z just above 0, so
				// less than half a hit left counts as empty.
				HealthBar_go.transform.localScale = new Vector3 (HealthBar_go.transform.localScale.x, HealthBar_go.transform.localScale.y, HealthBar_go.transform.localScale.z - 0.1f);
				justhitted = true;
				StartCoroutine(hittedstop(collided));
				// Movement is switched off so the velocity below flings the car forward along x
				// instead of the script steering it. hittedstop turns movement back on.
				collided.gameObject.GetComponent<enemycarMovement>().enabled = false;
				collided.gameObject.transform.rotation = Quaternion.Slerp(collided.gameObject.transform.rotation, Quaternion.Euler( 45,45,0), Time.deltaTime * 1f);
				
				collided.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(120, 0, 0);
			}
			else if(HealthBar_go.transform.localScale.z <= 0.05f)
			{
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.bighitting;
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot(AllPaths.mee.bighitting);
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.5f;
				// Health is gone. The bar is hidden, stopAllControls sends Update into its crashed
				// branch, and ShowLevelFail disables this component 0.5 seconds later.
				HealthBar_go.SetActive(false);
				stopAllControls();
				StartCoroutine("ShowLevelFail");
			}
		}
		if(collided.gameObject.tag=="Theif")
		{
			// Reads the digits after the first five characters of the name. A name like Theif12
			// gives 12, and a name whose suffix is not numeric throws FormatException.
			int thiefIndex = int.Parse(collided.gameObject.name.Substring(5, collided.gameObject.name.Length-5 ));
			
			hittingBack = true;
			StartCoroutine( "resetTheif");
			GameObject[] healthBars = GameObject.FindGameObjectsWithTag("Health1");
			
			foreach(GameObject healthBar in healthBars)
			{
				// Each collision removes 0.004 from every object tagged Health1. Any bar that
				// reaches 0 or below kills the thief and starts the completion sequence.
				healthBar.transform.localScale = new Vector3 (healthBar.transform.localScale.x, healthBar.transform.localScale.y, healthBar.transform.localScale.z - 0.004f);
				if(healthBar.transform.localScale.z <= 0)
				{
					collided.gameObject.GetComponent<EnemyAi>().enabled = false;
					TheifDied = true;
					AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.bighitting;
					AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot(AllPaths.mee.bighitting);
					AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.5f;
					StartCoroutine( callcongrats(collided.gameObject));
				}
				else
				{
					AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.smallhitting;
					AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot(AllPaths.mee.smallhitting);
					AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.5f;
				}
			}
		}
    }
	
	/// <summary>
	/// congratsss
	/// </summary>
	/// <param name="collided">Collided.</param>
	IEnumerator callcongrats(GameObject collided)
	{
		// Keeps a persistent count of completed levels, starting at 1. The count is read back
		// right away to decide whether share or rate popups are scheduled.
		if(!PlayerPrefs.HasKey("LevelCount"))
		{
			PlayerPrefs.SetInt("LevelCount",1);
		}
		else
		{
			PlayerPrefs.SetInt("LevelCount",PlayerPrefs.GetInt("LevelCount")+1);
		}
		CheckShare (PlayerPrefs.GetInt("LevelCount"));
		CheckRate ();
		yield return new WaitForSeconds(0.05f);
		// The short wait lets the kill register before KillingThief, the police-and-thief object
		// at index AllPaths.rrc and the victory sounds take over. The engine and camera audio are
		// muted.
		collided.GetComponent<KillingThief>().enabled = true;
		AllPaths.mee.policentheif_go[AllPaths.rrc].SetActive (true);
		camfollow.mee.GetComponent<AudioSource>().volume = 0;
		AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.levelup;
		AllPaths.mee.soundHolder1.GetComponent<AudioSource>().Play();
		
		AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.8f;
		this.GetComponent<AudioSource>().volume = 0;
		AllPaths.mee.soundHolder2.GetComponent<AudioSource>().clip = AllPaths.mee.bighitting;
		AllPaths.mee.soundHolder2.GetComponent<AudioSource>().PlayOneShot(AllPaths.mee.bighitting);
		AllPaths.mee.soundHolder2.GetComponent<AudioSource>().volume = 0.8f;

		yield return new WaitForSeconds(4f);
		// After four seconds the level-complete page is queued with gameConfigs.LcAdDelay as the
		// delay. Clearing showCompletonce lets Update's thief-died branch stop the car, and the
		// boost caps go back to highwayspeed.
		Invoke("calladdd",gameConfigs.LcAdDelay);
		camfollow.showCompletonce = false;
		StartCoroutine("resetTheif");
		boostSpeed = highwayspeed;
		acualBoostSpeed = highwayspeed;
	}
	
	/// <summary>
	/// Called only through Invoke by name, so renaming it breaks the level-complete page.
	/// </summary>
	void calladdd()
	{
		gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 1);

	}
	
	/// <summary>
	/// Each entry in ShareLevels_ex that equals Value schedules Shareopen after one second. For
	/// example, entries {3,5} and Value 5 open one popup, and a duplicated entry would schedule it
	/// twice.
	/// </summary>
	public void CheckShare(int Value)
	{
		for(int i = 0 ; i < gameConfigs.ShareLevels_ex.Count;i++)
		{
			print("ShareLevels : " + gameConfigs.ShareLevels_ex[i] + " Value : " + Value);
			if(gameConfigs.ShareLevels_ex[i] == Value)
			{
				Invoke("Shareopen",1f);
			}
		}
	}
	void Shareopen()
	{
		camfollow.mee.sharePopUp.SetActive(true);
		camfollow.mee.sharetext.text = "" + gameConfigs.Share_text;
	}
	public void CheckRate()
	{
		// Once the stored rate flag reads "true", the rate popup is never offered again.
		if(PlayerPrefs.GetString (gameEnum.rate) == "true")
		{
			
		}
		else
		{
			// Same matching as CheckShare, with a 1.25-second delay, against the LevelCount stored
			// by callcongrats.
			for(int i = 0 ; i < gameConfigs.RateLevels_ex.Count;i++)
			{
				if(gameConfigs.RateLevels_ex[i] == PlayerPrefs.GetInt("LevelCount"))
				{
					Invoke("Rateopen",1.25f);
				}
			}
		}
	}
	void Rateopen()
	{
		camfollow.mee.rateMePopUp.SetActive(true);
		camfollow.mee.ratetext.text = "" + gameConfigs.Rate_text;
	}
	
	/// <summary>
	/// Once true, Update skips all driving logic and goes to its thief-died branch.
	/// </summary>
	public static bool TheifDied;
	
	/// <summary>
	/// Restarted on every ram. Two seconds after a ram it ends hittingBack, refills player health
	/// to 0.5 and hides the thief booster object at index AllPaths.rrc.
	/// </summary>
	IEnumerator resetTheif()
	{
		
		yield return new WaitForSeconds(2);
		hittingBack = false;
		HealthBar_go.transform.localScale = new Vector3 (HealthBar_go.transform.localScale.x, HealthBar_go.transform.localScale.y, 0.5f);
		AllPaths.mee.theifbooster_go[AllPaths.rrc].SetActive(false);
	}
	/// <summary>
	/// missionfailed
	/// </summary>
	public void crashpageshow()
    {
		// Crashes are ignored while a booster is active.
		if(!BoosterIs)
		{
			stopAllControls();
			StartCoroutine("ShowLevelFail");
		}
    }
	
	/// <summary>
	/// Static and not reset in Start, so it keeps counting close passes across levels.
	/// CloseOverTakes counts per instance.
	/// </summary>
	public static int totalOverTakes = 0;
	public int CloseOverTakes;
	
	
	private int BonusScore;
	//-----------------text------------------
	public float levelScore;
	
	public float LevelDistance;
	public static bool BoosterIs;
	
	/// <summary>
	/// Set when a booster ends. Update then lowers speed by 0.8 per frame until it drops below
	/// boostSpeed, and only then resumes normal acceleration.
	/// </summary>
	bool slowdownSpeedAfterBooster;
	
	
	private GUIText BounsScore_text;
	private GameObject bonusPopup;
	private GUITexture a250;
	private GUITexture a500;
	private GUITexture a1000;
	/// <summary>
	/// The x velocity rounded to a whole number, shown in the speed text.
	/// </summary>
	public float HeroSpeed;
	/// <summary>
	/// fadout fadin booster text
	/// </summary>
	public void completefadout()
	{
		iTween.FadeTo(camfollow.BoosterGui.gameObject,iTween.Hash("alpha",0,"time",0.5f,"onComplete","completefadin"));
	}
    public void completefadin()
	{
		iTween.FadeTo(camfollow.BoosterGui.gameObject,iTween.Hash("alpha",1,"time",0.5f,"onComplete","completefadout"));
	}
	
    public GameObject boostereffect;
	public static bool blinking;
	public GameObject thiefCamera;
	
	
	/// <summary>
	/// Restarts itself every 0.1 seconds and flips the booster label on or off while blinking
	/// holds. When blinking is false it hides the label and stops.
	/// </summary>
	IEnumerator blinkOut()
	{
		yield return new WaitForSeconds(0.1f);
		
		if(blinking)
		{
			camfollow.BoosterGui.enabled = !camfollow.BoosterGui.enabled;
			StartCoroutine("blinkOut");
		}
		else
		{
			camfollow.BoosterGui.enabled = false;
		}
	}
	public static bool justhitted = false;
	/// <summary>
	/// Booster timeline. For two seconds the engine sound is louder and higher. The pickups are
	/// then lifted back and the effects hidden, and the label blinks for 2.5 seconds. After that
	/// collisions return, the caps are restored and the post-boost slowdown begins.
	/// </summary>
	IEnumerator boosterdisable()
	{
		this.GetComponent<AudioSource>().volume = 0.8f;
		this.GetComponent<AudioSource>().pitch = 1.8f;
		yield return new WaitForSeconds(2);
		
		this.GetComponent<AudioSource>().volume = 0.1f;
		this.GetComponent<AudioSource>().pitch = 1;
		iTween.FadeUpdate (camfollow.BoosterGui.gameObject, iTween.Hash ("alpha", 0, "time", 5f));
		GameObject[] boosters = GameObject.FindGameObjectsWithTag("Boosterr");
		foreach (GameObject booster in boosters) {
			booster.transform.position = new Vector3(booster.transform.position.x,booster.transform.position.y+30,booster.transform.position.z);
		}
		boostereffect.SetActive (false);
		camfollow.mee.aireffect.SetActive (false);
		
		// Starting the blink before setting blinking works because blinkOut waits 0.1 seconds
		// before it reads the flag.
		StartCoroutine("blinkOut");
		blinking = true;
		yield return new WaitForSeconds(2.5f);
		blinking=false;
		
		Physics.IgnoreLayerCollision(8, 9,false);
		
		BoosterIs = false;
		enemycarMovement.InboostHited = false;
		slowdownSpeedAfterBooster = true;
		boostSpeed = acualBoostSpeed;
		normalSpeed = 35;
	}
	
	IEnumerator BonusCoins(Collider passed)
	{
		
		yield return new WaitForSeconds(0.3f);
		// Distance is measured 0.3 seconds after the trigger. A pass within 14 units earns 100, or
		// 250 within 9.5: for example, 9.7 gives 100 and 9.2 gives 250.
		float DistanceIs = Vector3.Distance(this.transform.position,passed.gameObject.transform.position);
		if(!BoosterIs)
		{
			if(controls)
			{
				if(DistanceIs <= 14)
				{
					if(passed.gameObject.tag != "Coinss")
					{
						BonusScore = 100;
						if(DistanceIs <= 10)
						{
							BonusScore = 100;
						}
						if(DistanceIs <=9.5f)
						{
							BonusScore = 250;
						}
						CloseOverTakes++;
						totalOverTakes++;
						levelScore += BonusScore;
						// The popup is found by name, "a100" or "a250", so a scene object with
						// that name must exist.
						bonusPopup = GameObject.Find("a"+BonusScore);
						print("coming pointss" + BonusScore);
						bonusPopup.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2 , Screen.height/200,Screen.width/10,Screen.height/20);
						temppos = bonusPopup.GetComponent<GUITexture>().pixelInset;
						iTween.MoveTo(bonusPopup,iTween.Hash("y",0.5,"time",0.5,"delay",0,"onComplete","ShakeComplete","onCompleteTarget",this.gameObject));
					}
				}
			}
		}
		yield return new WaitForSeconds(2f);
		// Runs whether or not a bonus was paid. It restores coins and the cars hidden by
		// hittedstop 2.3 seconds after the trigger.
		passed.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The iTween completion callback for the popup rise. With time 0 it moves the popup at once to
	/// three times its pixelInset y.
	/// </summary>
	void ShakeComplete()
	{
		iTween.MoveTo(bonusPopup,iTween.Hash("y",bonusPopup.GetComponent<GUITexture>().pixelInset.y*3,"time",0,"delay",0));
	}
	void stopAllControls()
	{
		// With controls false, Update renames this object "playerCrashed", zeroes speed and stops
		// awarding distance and bonuses.
		controls = false;
	}
	
	IEnumerator ShowLevelFail()
	{
		yield return new WaitForSeconds(0.5f);
		// Disabling the component stops Update, but coroutines already started keep running.
		this.GetComponent<carControlls>().enabled = false;
	}
	
	/// <summary>
	/// Update starts one of these every frame while AccelwithUP holds, so the flag drops 0.5
	/// seconds after the first. Each run makes one partial slerp back to zero pitch.
	/// </summary>
	IEnumerator ShowAccel()
	{
		yield return new WaitForSeconds(0.5f);
		AccelwithUP = false;
		temForward = transform.rotation.eulerAngles;
		temForward.x = 0;
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler( temForward), Time.deltaTime * 2f);
	}
	/// <summary>
	/// Same pattern as ShowAccel for the brake pitch, with a 0.8-second delay and the DccelWithDown
	/// flag.
	/// </summary>
	IEnumerator StopBrakeEffect()
	{
		yield return new WaitForSeconds(0.8f);
		DccelWithDown = false;
		temForward = transform.rotation.eulerAngles;
		temForward.x = 0;
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler( temForward), Time.deltaTime * 2f);
	}
	/// <summary>
	/// Yaw 90 faces along +x, the road direction. 80 turns the vehicle left and 100 turns it right,
	/// each slerped a fraction per frame.
	/// </summary>
	void rotateVehicleLeft()
	{
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(this.transform.rotation.eulerAngles.x,80, this.transform.rotation.eulerAngles.z), Time.deltaTime * 5f);
		
		if(HighwayMenu.PoliceCarNumber == 1 || HighwayMenu.PoliceCarNumber == 4)
		{
			BikeChar.GetComponent<Animation>().CrossFade("Left");
			Carbody.transform.rotation = Quaternion.Slerp(Carbody.transform.rotation,CubeLeftt.transform.rotation,Time.deltaTime * 1f);
		}
	}
	void rotateVehicleRight()
	{
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(this.transform.rotation.eulerAngles.x,100, this.transform.rotation.eulerAngles.z), Time.deltaTime * 5f);
		
		if(HighwayMenu.PoliceCarNumber == 1 || HighwayMenu.PoliceCarNumber == 4)
		{
			BikeChar.GetComponent<Animation>().CrossFade("Right");
			Carbody.transform.rotation = Quaternion.Slerp(Carbody.transform.rotation,CubeRightt.transform.rotation,Time.deltaTime * 1f);
		}
	}
	void rotateVehicleStraight()
	{
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(this.transform.rotation.eulerAngles.x,90, this.transform.rotation.eulerAngles.z), Time.deltaTime * 5f);
		
		if(HighwayMenu.PoliceCarNumber == 1 || HighwayMenu.PoliceCarNumber == 4)
		{
			BikeChar.GetComponent<Animation>().CrossFade("Ride");
			Carbody.transform.rotation = Quaternion.Slerp(Carbody.transform.rotation,CubeNormall.transform.rotation,Time.deltaTime * 1f);
		}
	}
	void AccelorometerControls()
	{
		// The device's x acceleration drives both steering and camera roll.
		tiltAngleZ = Input.acceleration.x;
		if(tiltAngleZ > 5.4f || tiltAngleZ < -5.2f)
		{
			camfollow.mee.CamRef.transform.rotation = Quaternion.Slerp (camfollow.mee.CamRef.transform.rotation, Quaternion.Euler (1.5f, 89, 0), Time.deltaTime * 1f);
		}
		else if(tiltAngleZ > -0.4f && tiltAngleZ < 0.4f)
		{
			// Within ±0.4, camera roll follows tilt × 2.5 × tiltamount. For example, tilt 0.2 with
			// tiltamount 40 gives 20 degrees.
			camfollow.mee.CamRef.transform.rotation = Quaternion.Slerp (camfollow.mee.CamRef.transform.rotation, Quaternion.Euler (1.5f, 89, tiltAngleZ * (2.5f * tiltamount)), Time.deltaTime * 1f);
		}
		if(multitouch.TouchBoosterEnable)
		{
			boostereffect.SetActive(true);
			camfollow.mee.aireffect.SetActive(true);
			// The booster fixes forward velocity at 80 and drains the bar 0.6 per frame. Sideways
			// velocity is -tilt × tiltamount, so tilt 0.25 gives -10.
			this.GetComponent<Rigidbody>().velocity = new Vector3(80,-2,-tiltAngleZ*tiltamount);
			
			camfollow.mee.Booster_Bar.pixelInset = new Rect(camfollow.mee.Booster_Bar.pixelInset.x,camfollow.mee.Booster_Bar.pixelInset.y,camfollow.mee.Booster_Bar.pixelInset.width,camfollow.mee.Booster_Bar.pixelInset.height - 0.6f);
		}
		else
		{
			boostereffect.SetActive(false);
			camfollow.mee.aireffect.SetActive(false);
			this.GetComponent<Rigidbody>().velocity = new Vector3(speed,-2,-tiltAngleZ*tiltamount);
		}
		// Tilt of 0.05 or more steers right, and skid marks appear above 0.1. Between -0.05 and
		// 0.05 the vehicle runs straight.
		if(tiltAngleZ >=0.05f)
		{
			if(HighwayMenu.PoliceCarNumber == 1 || HighwayMenu.PoliceCarNumber == 4)
			{
				BikeChar.GetComponent<Animation>().CrossFade("Right");
				Carbody.transform.rotation = Quaternion.Slerp(Carbody.transform.rotation,CubeRightt.transform.rotation,Time.deltaTime * 1f);
			}
			
			if(tiltAngleZ >0.1f)
			{
				ScidMarks.SetActive(true);
			}
			else
			{
				ScidMarks.SetActive(false);
			}
			
			// Beyond z 4.8 or below -4.5, the yaw eases back to 90 instead of turning further
			// toward the road edge.
			if(this.transform.position.z > 4.8f || this.transform.position.z < -4.5f)
				this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(this.transform.rotation.eulerAngles.x,90, this.transform.rotation.eulerAngles.z), Time.deltaTime * 5f);
			else
				this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(this.transform.rotation.eulerAngles.x,100, this.transform.rotation.eulerAngles.z), Time.deltaTime * 5f);
		}
		else if(tiltAngleZ <= -0.05f)
		{
			// Left tilt shows skid marks only beyond -0.3, a wider threshold than the right side.
			if(tiltAngleZ <-0.3f)
			{
				ScidMarks.SetActive(true);
			}
			else
			{
				ScidMarks.SetActive(false);
			}
			if(this.transform.position.z > 4.8f || this.transform.position.z < -4.5f)
				this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(this.transform.rotation.eulerAngles.x,90, this.transform.rotation.eulerAngles.z), Time.deltaTime * 5f);
			else
				this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(this.transform.rotation.eulerAngles.x,80, this.transform.rotation.eulerAngles.z), Time.deltaTime * 5f);
			if(HighwayMenu.PoliceCarNumber == 1 || HighwayMenu.PoliceCarNumber == 4)
			{
				BikeChar.GetComponent<Animation>().CrossFade("Left");
				Carbody.transform.rotation = Quaternion.Slerp(Carbody.transform.rotation,CubeLeftt.transform.rotation,Time.deltaTime * 1f);
			}
		}
		else
		{
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(this.transform.rotation.eulerAngles.x,90, this.transform.rotation.eulerAngles.z), Time.deltaTime * 5f);
			if(HighwayMenu.PoliceCarNumber == 1 || HighwayMenu.PoliceCarNumber == 4)
			{
				BikeChar.GetComponent<Animation>().CrossFade("Ride");
				Carbody.transform.rotation = Quaternion.Slerp(Carbody.transform.rotation,CubeNormall.transform.rotation,Time.deltaTime * 1f);
			}
		}
	}
	IEnumerator runOnceTime()
	{
		yield return new WaitForSeconds(2f);
		runonce = true;
	}
	/// <summary>
	/// Grows by x velocity / 10000 every frame, so the total depends on frame rate. For example,
	/// velocity 50 for 60 frames adds 0.3, shown as 0.3kms.
	/// </summary>
	float distanceTravelled;
	/// <summary>
	/// The boost cap to restore after a booster. The difficulty step raises it only while it is
	/// below 85.
	/// </summary>
	float acualBoostSpeed;
	public static bool Ispause;
	// Update is called once per frame
	void Update ()
	{
		// All driving logic runs only when none of these flags are set. Otherwise the later
		// branches stop the car.
		if(!Ispause && !camfollow.InHelp && !camfollow.AssigingTask && !TheifDied && !camfollow.gameInintro)
		{
			// Falling below y -1.2 counts as leaving the road and fails the level.
			if(this.transform.position.y <=-1.2f)
			{
				stopAllControls();
				StartCoroutine("ShowLevelFail");
				
			}
			if(!multitouch.TouchBoosterEnable)
			{
				// While the booster is not held, the bar regrows 0.08 per frame until it reaches
				// BoosterWidth. At 5 or less the booster is forced off.
				if(camfollow.mee.BoosterWidth >= camfollow.mee.Booster_Bar.pixelInset.height)
				{
					camfollow.mee.Booster_Bar.pixelInset = new Rect(camfollow.mee.Booster_Bar.pixelInset.x,camfollow.mee.Booster_Bar.pixelInset.y,camfollow.mee.Booster_Bar.pixelInset.width,camfollow.mee.Booster_Bar.pixelInset.height + 0.08f);
				}
			}
			if(camfollow.mee.Booster_Bar.pixelInset.height <= 5)
			{
				multitouch.TouchBoosterEnable = false;
			}
			if(Input.GetMouseButtonDown(0))
			{
				// A tap inside the pause button freezes time, mutes the engine and swaps the play
				// buttons for the pause panel.
				if(camfollow.mee.PauseGui.GetScreenRect().Contains(Input.mousePosition))
				{
					if(!camfollow.InHelp)
					{
						print("pausee ");
						Ispause = true;
						this.GetComponent<AudioSource>().volume = 0;
						Time.timeScale = 0;
						camfollow.mee.PauseHolderr.SetActive(true);
						camfollow.mee.PlayAreaButtons.SetActive(false);
					}
				}
			}
			// Wheel objects named "tyre" spin about their local z axis, and all others about x.
			if(wheelFLTrans.name == "tyre")
			{
				wheelFLTrans.transform.Rotate (0,0,speed);
				wheelFRTrans.transform.Rotate (0,0,speed);
				wheelRLTrans.transform.Rotate (0,0,speed);
				WheelRRTrans.transform.Rotate (0,0,speed);
			}
			else
			{
				wheelFLTrans.transform.Rotate (speed,0,0);
				wheelFRTrans.transform.Rotate (speed,0,0);
				wheelRLTrans.transform.Rotate (speed,0,0);
				WheelRRTrans.transform.Rotate (speed,0,0);
			}
			this.gameObject.transform.rotation.Set(0,0,0,0);
			// Each time the displayed seconds reach 40, the boost cap rises by 10 while the stored
			// cap is below 85. For example, 60 goes to 70, 80 and 90, then stops. Enemy spawning
			// also speeds up by 0.1 while above 0.3.
			if(camfollow.displaySeconds == 40 && runonce &&!BoosterIs)
			{
				runonce = false;
				
				if(acualBoostSpeed < 85)
				{
					boostSpeed += 10;
					acualBoostSpeed += 10;
				}
				StartCoroutine(runOnceTime());
				if(enemycars.mee.timeIntrevalOnAccArj>0.3f)
				{
					enemycars.mee.timeIntrevalOnAccArj -= 0.1f;
				}
			}
			if(controls)
			distanceTravelled += this.GetComponent<Rigidbody>().velocity.x / 10000;
			
			LevelDistance = (float)System.Math.Round(distanceTravelled, 1);
			HeroSpeed = (float)System.Math.Round(this.GetComponent<Rigidbody>().velocity.x, 0);
			AllPaths.mee.sppedtext.text = "Cyviza " + HeroSpeed;
			AllPaths.mee.oboxx2.fontSize = Screen.width/45;
			AllPaths.mee.oboxx2.text ="$" + levelScore;
			AllPaths.mee.oboxx.fontSize = Screen.width/45;
			AllPaths.mee.oboxx.text = LevelDistance + "kms";
			// Android steers by accelerometer only when control option 0 is chosen. Other
			// platforms use the arrow keys.
			if(Application.platform == RuntimePlatform.Android)
			{
				if(OptionGui_page.controlNum == 0 && !camfollow.gameInintro)
				{
					AccelorometerControls();
				}
			}
			else
			{
				// Releasing an arrow key records which side to ease back from (see the block at
				// the end of Update) and hides the skid marks.
				if (Input.GetKeyUp (KeyCode.RightArrow)) {
					ReleasedButtonIs = "Right";
					rotateVehicleStraight();
					ScidMarks.SetActive(false);
				}
				if (Input.GetKeyUp (KeyCode.LeftArrow)) {
					ReleasedButtonIs = "Left";
					rotateVehicleStraight();
					ScidMarks.SetActive(false);
				}
				
				if (Input.GetKey (KeyCode.RightArrow)) {
					// Right moves at -8 on z until z drops below -5.1, then runs straight. Left
					// moves at +8 until z passes 5.
					if (this.transform.position.z >= -5.1f) {
						this.GetComponent<Rigidbody> ().velocity = new Vector3 (speed, -2, -8);
						rotateVehicleRight();
						camfollow.mee.CamRef.transform.rotation = Quaternion.Slerp (camfollow.mee.CamRef.transform.rotation, Quaternion.Euler (1.5f, 89, 7), Time.deltaTime * 1f);
						ScidMarks.SetActive(true);
					} else {
						print(" car moveee");
						this.GetComponent<Rigidbody>().velocity = new Vector3(speed, -2, 0);
						ScidMarks.SetActive(false);
					}
				} else if (Input.GetKey (KeyCode.LeftArrow)) {
					if (this.transform.position.z <= 5f) {
						this.GetComponent<Rigidbody> ().velocity = new Vector3 (speed, -2, 8);
						rotateVehicleLeft();
						// A roll of 350 degrees on the camera is the mirror of the 7-degree roll
						// used for the right turn.
						camfollow.mee.CamRef.transform.rotation = Quaternion.Slerp (camfollow.mee.CamRef.transform.rotation, Quaternion.Euler (1.5f, 89, 350), Time.deltaTime * 1f);
						ScidMarks.SetActive(true);
					} else {
						this.GetComponent<Rigidbody> ().velocity = new Vector3 (speed, -2, 0);
						ScidMarks.SetActive(false);
					}
				}
				else if(multitouch.TouchBoosterEnable)
				{
					boostereffect.SetActive(true);
					this.GetComponent<AudioSource>().volume = 0.6f;
					this.GetComponent<AudioSource>().pitch = 2.5f;
					this.GetComponent<Rigidbody>().velocity = new Vector3(80,-2,0);
					
					camfollow.mee.Booster_Bar.pixelInset = new Rect(camfollow.mee.Booster_Bar.pixelInset.x,camfollow.mee.Booster_Bar.pixelInset.y,camfollow.mee.Booster_Bar.pixelInset.width,camfollow.mee.Booster_Bar.pixelInset.height - 1.8f);
				}
				else
				{
					if(Ispause)
					{
						this.GetComponent<AudioSource>().volume = 0;
					}
					else
					{
						this.GetComponent<AudioSource>().volume = 0.4f;
					}
					this.GetComponent<AudioSource>().pitch = 1f;
					boostereffect.SetActive(false);
					this.GetComponent<Rigidbody>().velocity = new Vector3(speed,-2,0);
				}
				
				if(Input.GetKeyDown(KeyCode.UpArrow))
				{
					AccelwithUP = true;
				}
				else if(Input.GetKeyDown(KeyCode.DownArrow))
				{
					DccelWithDown = true;
				}
			}
			// Accelerating. speed climbs 0.09 per frame (1 during a booster) up to boostSpeed. For
			// example, going from 20 to 50 takes about 334 frames.
			if(multitouch.accelG && controls && !AllPaths.CamTargettoTheif)
			{
				firstRun=false;
				if(slowdownSpeedAfterBooster)
				{
					speed -= 0.8f;
					if(speed < boostSpeed)
					{
						slowdownSpeedAfterBooster = false;
					}
				}
				else
				{
					if(BoosterIs)
					{
						speed ++;
					}
					else
					{
						speed += 0.09f;
					}
					if(boostSpeed < speed)
					{
						speed = boostSpeed;
					}
				}
				// With Start's values, EnemyCarSpeed is pulled to 12 whenever it exceeds 12
				// outside a booster.
				EnemyCarSpeed += 0.1f;
				if(enemyCarSpeedArray[0] < EnemyCarSpeed)
				{
					if(!BoosterIs)
					{
						EnemyCarSpeed = enemyCarSpeedArray[0];
					}
				}
				// The extra forward push is skipped while the touch booster sets velocity
				// directly.
				if(multitouch.TouchBoosterEnable)
				{
				}
				else if(this.GetComponent<Rigidbody>().velocity.x <= boostSpeed)
				{
					this.GetComponent<Rigidbody>().AddForce(boostSpeed,2,0);
				}
				if(AccelwithUP)
				{
					StartCoroutine("ShowAccel");
					temForward = transform.rotation.eulerAngles;
					temForward.x = -3;
					this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler( temForward), Time.deltaTime * 2f);
				}
			}
			else if (controls)
			{
				// Braking lowers speed by 0.5 per frame with a floor of 5. Without braking, speed
				// coasts down by 0.1 per frame to normalSpeed.
				if(multitouch.deAccelG)
				{
					speed -= 0.5f;
					
					if( 5 > speed)
					{
						speed = 5;
					}
					
					if(this.GetComponent<Rigidbody>().velocity.x <= 5)
					{
						speed = 5;
						EnemyCarSpeed = enemyCarSpeedArray[1];
						this.GetComponent<Rigidbody>().AddForce(normalSpeed,2,0);
					}
					if(DccelWithDown)
					{
						StartCoroutine("StopBrakeEffect");
						temForward = transform.rotation.eulerAngles;
						temForward.x = 3;
						this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler( temForward), Time.deltaTime * 2f);
					}
				}
				else
				{
					speed -= 0.1f;
					if(normalSpeed > speed)
					{
						speed = normalSpeed;
					}
					if(this.GetComponent<Rigidbody>().velocity.x <= normalSpeed)
					{
						speed = normalSpeed;
						EnemyCarSpeed = enemyCarSpeedArray[1];
						this.GetComponent<Rigidbody>().AddForce(normalSpeed,2,0);
					}
				}
				// When not accelerating, the enemy speed falls by 1 per frame but never below
				// index 1, which is 30 with Start's values.
				EnemyCarSpeed -= 1;
				if(enemyCarSpeedArray[1] > EnemyCarSpeed)
				{
					EnemyCarSpeed = enemyCarSpeedArray[1];
				}
			}
			else
			{
				this.transform.name = "playerCrashed";
				speed = 0;
			}
			// Eases yaw 0.8 and roll 0.4 degrees per frame back past 90 after a key release, then
			// resets. From yaw 100 this takes 13 frames.
			if(ReleasedButtonIs != "Null")
			{
				if(ReleasedButtonIs == "Right")
				{
					temp = transform.rotation.eulerAngles;
					if(temp.y >=90)
					{
						temp.y -= 0.8f;
						temp.z -= 0.4f;
						this.transform.rotation = Quaternion.Euler(temp);
					}
					else
					{
						ReleasedButtonIs = "Null";
					}
				}
				if(ReleasedButtonIs == "Left")
				{
					temp = transform.rotation.eulerAngles;
					if(temp.y <=90)
					{
						temp.y += 0.8f;
						temp.z += 0.4f;
						this.transform.rotation = Quaternion.Euler(temp);
					}
					else
					{
						ReleasedButtonIs = "Null";
					}
				}
			}
		}
		else if(camfollow.AssigingTask)
		{
			// While a task is assigned, the car stops and this component disables itself.
			this.GetComponent<Rigidbody>().velocity = Vector3.zero;
			
			this.GetComponent<carControlls>().enabled = false;
		}
		else if(TheifDied && !camfollow.showCompletonce)
		{
			thiefCamera.SetActive(false);
			this.GetComponent<Rigidbody>().velocity = Vector3.zero;
			
			this.GetComponent<carControlls>().enabled = false;
		}
    }
	
	void Soundskid()
	{
		// The skid clip starts only when nothing is playing, so calls on consecutive frames do not
		// stack sounds.
		if(!skidobj.GetComponent<AudioSource>().isPlaying)
		{
			skidobj.GetComponent<AudioSource>().clip=skidsound;
			skidobj.GetComponent<AudioSource>().PlayOneShot(skidsound);
		}
	}
}
