/*
 * Runs the in-game scene around the chase: it spawns the chosen hero car, keeps the camera
 * trailing it, draws a minutes:seconds clock, and drives the pause, task-briefing,
 * mission-complete and crash screens. Start shows a four-panel help slide only on the first
 * recorded play, otherwise it goes straight to completetween, which hands control to wpobstacle
 * and AllPaths. Each frame, Update reads static flags held by carControlls and AllPaths (Ispause,
 * TheifDied, ShowTheif) along with this class's AssigingTask to choose which panel to slide in and
 * which button taps to act on. Panels are shown with iTween moves and fades, and are hidden again
 * with zero-length tweens. Coroutines stage the delayed sounds, the next thief and the crash
 * popup.
 */
using System;
using UnityEngine;
using System.Collections;

public class camfollow : MonoBehaviour
{
    /// <summary>
    /// Start sets this to the object tagged Player, and Update switches to its crash branch once
    /// this object's name becomes playerCrashed.
    /// </summary>
    public Transform target;
	public Vector3 camlookAt;
	public Vector3 camoffSet;

	/// <summary>
	/// Latch so the crash handling in Update runs only once per crash; Start clears it.
	/// </summary>
	public bool stopthiscamera;



	public GameObject HeroCar ;


	public Transform PlayerPosition ;
	/// <summary>
	/// Start sets this to the running instance so that the instance can be reached through the
	/// class.
	/// </summary>
	public static camfollow mee;

	/// <summary>
	/// Holds Time.time from the last ResetTimer call; OnGUI measures the clock from this value.
	/// </summary>
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	public static int displaySeconds;
	public static int displayMinutes;
	/// <summary>
	/// OnGUI subtracts the elapsed time from this value; while it stays 0 the result goes negative
	/// and Math.Abs makes the display count up.
	/// </summary>
	public static int countDownSeconds;

	public string texta;
	private string Text2;
	public static int displayMinutes2;
	public static int displaySeconds2;

	public float distance = 10.0f;
	public float height = 5.0f;
	/// <summary>
	/// Update uses this as the per-second rate of the rotation Slerp toward CamRef; at 2 with a
	/// 0.02 s frame, each step covers 4% of the remaining angle.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	public GUIText Timer_text;

	public GUITexture levelfailBg;
	public GameObject TryagainHolder;
	public GameObject sharePopUp ;
	public GameObject rateMePopUp ;
	GUITexture ScoreGui;

	GUITexture TimerGui;
	GUITexture DistanceGui;
	GUITexture SpeedGui;

	public GUITexture PauseGui;
	GUITexture Pauseboardd;
	GUITexture Closebtn;

	GUITexture PauseBgg;

	GUITexture PauseMoregames;
	GUITexture PauseTryagain;
	GUITexture PauseHome;
	GUITexture pause_Sound;


	public GameObject PauseHolderr;

    public GameObject HelpHolderr;

    public GameObject TaskHolder;


	public GUIText sharetext;
	public GUIText ratetext;
	public static bool fromIngame;



	public static GUITexture BoosterGui;
    public static bool InHelp = true;

    GUITexture HelpGui;

    GUITexture HelpGui2;
    GUITexture HelpGui3;
    GUITexture HelpGui4;
    /// <summary>
    /// While true, the task briefing is up, the clock text stops updating and taps on chase or
    /// store are handled; both of those buttons clear it.
    /// </summary>
    public static bool AssigingTask ;

    public AudioClip trafficSound ;
    public GUITexture Booster_Bar;
    /// <summary>
    /// Holds the booster bar's original inset height, read in Start before the bar is collapsed to
    /// zero height.
    /// </summary>
    public float BoosterWidth;


    GUITexture gametitle_gui;
    public GUITexture wanted_gui;
    GUITexture chase_gui;
    GUITexture store_gui;

    public GameObject PlayAreaButtons;
    public GUITexture transparentbg;
    GUITexture arrested_gui;

    GUITexture fb_gui;
    GUITexture Scorebox_gui;
    GUITexture medal_gui;
    public GUIText AgentText;
    public GUIText RewardText;
    public GUIText TimeBonusText;
    public GUIText CoinCollectionText;
    public GUIText TotalCoinsText;
    public GUIText RewardTextBox;
    GUITexture cash_gui;
    GUITexture cash_gui2;
    GUITexture cash_gui3;
    GUITexture cash_gui4;
    /// <summary>
    /// Guard in showMissionCompleted so the payout is added and saved only once; this class never
    /// clears it.
    /// </summary>
    public static bool missionCompleteShowed;
    public static bool gameInintro = true;
    public GameObject aireffect;
    public GUIStyle myStyle;


    public static bool ShowHelp = true;
    public GameObject CamRef;
    private bool GameStartNow;
    /// <summary>
    /// Set by missioncomplteddd after its delay; until then, Update starts that coroutine again on
    /// every frame.
    /// </summary>
    public static bool showCompletonce;
    /// <summary>
    /// Set 0.5 s after the mission-complete screen opens; until then, the chase button on that
    /// screen is ignored.
    /// </summary>
    bool clicknow;
    /// <summary>
    /// Crash counter; it is static, so it keeps its value across scene loads, and tryagainshow uses
    /// it to pick a popup.
    /// </summary>
    public static int popUpCount;
    /// <summary>
    /// Sets up in order: booster bar and help panels, then either the first-play help or an
    /// immediate completetween, then the hero car, the camera target, the GUI lookups, and hiding
    /// the task and mission-complete panels.
    /// </summary>
    void Start()
    {
        HighwayMenu.callstore = false;
        HighwayMenu.runnRotation = true;
        Booster_Bar = GUIUtils.FindAndFit("booster_bar");
        print("booster width :" + Booster_Bar.pixelInset.width );
        // Stores the full height and then zeroes it, so the booster bar starts empty.
        BoosterWidth = Booster_Bar.pixelInset.height;
        Booster_Bar.pixelInset = new Rect(Booster_Bar.pixelInset.x,
                                                 Booster_Bar.pixelInset.y, 
                                                 Booster_Bar.pixelInset.width, 0);
        GetComponent<AudioSource>().Play();
        HelpGui = GUIUtils.FindAndFit("help");
        HelpGui2 = GUIUtils.FindAndFit("help2");
        HelpGui3 = GUIUtils.FindAndFit("help3");
        HelpGui4 = GUIUtils.FindAndFit("help4");
        BoosterGui = GUIUtils.FindAndFit("booster");
        BoosterGui.enabled = false;
        GetComponent<AudioSource>().volume = 0f ;
        // The stored play count is increased before it is tested, so the help runs only when the
        // count reaches exactly 1.
        PlayerPrefs.SetInt(gameEnum.Noofplays, PlayerPrefs.GetInt(gameEnum.Noofplays) + 1);
        if (PlayerPrefs.GetInt(gameEnum.Noofplays) == 1)
        {
            ShowHelp = false;

            InHelp = true;
            HelpHolderr.SetActive(true);
            // Each help panel slides in to x 0.2 over 1 s and out to x -1.2 over 2 s; the delays
            // chain the four panels one after another, from 0.5 s to about 15 s.
            iTween.MoveTo(HelpGui.gameObject, iTween.Hash("x", .2f, "time", 1, "delay", .5f));
            iTween.MoveTo(HelpGui.gameObject, iTween.Hash("x", -1.2f, "time", 2, "delay", 3.5f));


            iTween.MoveTo(HelpGui2.gameObject, iTween.Hash("x", .2f, "time", 1, "delay", 3.5f));
            iTween.MoveTo(HelpGui2.gameObject, iTween.Hash("x", -1.2f, "time", 2, "delay", 7f));

            iTween.MoveTo(HelpGui3.gameObject, iTween.Hash("x", .2f, "time", 1, "delay", 7));
            iTween.MoveTo(HelpGui3.gameObject, iTween.Hash("x", -1.2f, "time", 2, "delay", 10.8f));

            iTween.MoveTo(HelpGui4.gameObject, iTween.Hash("x", .2f, "time", 1, "delay", 10.8));
            iTween.MoveTo(HelpGui4.gameObject, iTween.Hash("x", -1.2f, "time", 2, "delay", 13f));

            // A second exit tween on the first panel carries the onComplete; it ends at 11.5 + 2 =
            // 13.5 s and then calls completetween to end the help.
            iTween.MoveTo(HelpGui.gameObject, iTween.Hash("x", -1.2f, "time", 2, "delay", 11.5f,"onComplete", "completetween" ,"onCompleteTarget", gameObject));
        }
        else
        {
            // Later plays skip the help and finish the help phase at once.
            InHelp = false;
            HelpHolderr.SetActive(false);
            completetween();
        }

        enemycarMovement.InboostHited = false;
		displayMinutes2 = 0;
        CamRef = GameObject.Find("camreff");
		PathChanger.TracksCalledtimes=0;
		levelfailBg = GUIUtils.FindAndFit ("LevelfailBg");
		TryagainHolder.SetActive(false);
		sharePopUp.SetActive(false);
		rateMePopUp.SetActive(false);
		mee = this;
		ResetTimer();
        stopthiscamera = false;
        // The prefab is chosen by HighwayMenu.PoliceCarNumber; for example, 2 loads
        // Resources/HeroCar2.
        HeroCar = Instantiate(Resources.Load("HeroCar"+HighwayMenu.PoliceCarNumber)) as GameObject;

        HeroCar.transform.position = PlayerPosition.position;
        print ("coimng in cameraa"+2);
		// The camera target is looked up by the Player tag after the car has been spawned.
		target = GameObject.FindGameObjectWithTag ("Player").transform;
		aireffect.SetActive(false);

		ScoreGui = GUIUtils.FindAndFit ("SCORE_gui");
		TimerGui = GUIUtils.FindAndFit ("TimerGui");
		DistanceGui = GUIUtils.FindAndFit ("DistanceGui");

		PauseGui = GUIUtils.FindAndFit ("pausegui");
		Pauseboardd = GUIUtils.FindAndFit ("PAUSE_board");
		Closebtn = GUIUtils.FindAndFit ("closebtn");

		PauseBgg = GUIUtils.FindAndFit ("pausebg");
		pause_Sound = GUIUtils.FindAndFit ("options_Sound");

		PauseMoregames = GUIUtils.FindAndFit ("pause moregames");
		PauseHome = GUIUtils.FindAndFit ("pausehome");
		PauseTryagain = GUIUtils.FindAndFit ("pausetryagain");

		PauseHolderr.SetActive(false);
		GetComponent<AudioSource>().volume = 0.4f;
        gametitle_gui = GUIUtils.FindAndFit("gametitle_gui");
		// wanted_gui is assigned in the inspector rather than found by name, and only has its
		// inset rebuilt at origin 0,0.
		SetToScaleController(wanted_gui);

        chase_gui = GUIUtils.FindAndFit("chase_gui");
        store_gui = GUIUtils.FindAndFit("store_gui");

        arrested_gui = GUIUtils.FindAndFit("arrested_gui");

        fb_gui = GUIUtils.FindAndFit("fb_gui");
        Scorebox_gui = GUIUtils.FindAndFit("Scorebox_gui");
        medal_gui = GUIUtils.FindAndFit("medal_gui");

        cash_gui = GUIUtils.FindAndFit("cash_gui");
        cash_gui2 = GUIUtils.FindAndFit("cash_gui2");
        cash_gui3 = GUIUtils.FindAndFit("cash_gui3");
        cash_gui4 = GUIUtils.FindAndFit("cash_gui4");

        // Font sizes follow screen width with integer division; on a screen 1280 pixels wide they
        // come to 40, 32 and 28.
        RewardTextBox.fontSize = Screen.width / 32;
        CoinCollectionText.fontSize = TimeBonusText.fontSize = RewardText.fontSize = TotalCoinsText.fontSize = Screen.width / 40;
        AgentText.fontSize = Screen.width / 45;
        // Both reset calls snap the task and mission-complete widgets to their hidden positions,
        // so neither panel shows at start.
        resettasker();
        resetMission();
        PlayAreaButtons.SetActive(false);
    
    }

	/// <summary>
	/// Replaces the inset with ScaleController.scaledRect at origin 0,0, passing in the texture's
	/// current width and height.
	/// </summary>
	void SetToScaleController(GUITexture guiObject)
	{
		guiObject.pixelInset = ScaleController.scaledRect (0,0,guiObject.pixelInset.width, guiObject.pixelInset.height);
	}
    /// <summary>
    /// Ends the help phase: restores normal time scale and hides the help holder. It also disables
    /// this camfollow component, so Update and OnGUI stop running on it until it is enabled again.
    /// Finally it turns on wpobstacle and restarts AllPaths.
    /// </summary>
    void completetween()
    {
        enemycars.mee. runOnce = true ;
        InHelp = false;
        Time.timeScale = 1f ;
        HelpHolderr.SetActive(false);
        GetComponent<camfollow>().enabled = false;
        GetComponent<wpobstacle>().enabled = true ;
        AllPaths.mee.Start();
    }

    /// <summary>
    /// Opens the mission-complete screen and banks the payout. The time bonus is 5 coins per second
    /// on the clock: at 01:15 that is 5 * 75 = 375. With a reward of 5000 and 40 coins earned, 5415
    /// is added to HighWayTotalCoins and saved.
    /// </summary>
    void showMissionCompleted()
    {
        if (!missionCompleteShowed)
        {
            missionCompleteShowed = true;
            HighwayMenu.KilledTheifs++;
            PlayAreaButtons.SetActive(false);
            iTween.FadeTo(AgentText.gameObject, iTween.Hash("alpha", 1, "time", .6));
            AgentText.fontSize = Screen.width / 50;
            RewardText.text = "Reward           $" + HighwayMenu.RewardAmount;
            TimeBonusText.text = "Time Bonus       $" + 5 * (displayMinutes * 60 + displaySeconds);
            CoinCollectionText.text = "Coins Earned     $" + carControlls.mee.levelScore;
            HighwayMenu.HighWayTotalCoins += HighwayMenu.RewardAmount + 5 * (displayMinutes * 60 + displaySeconds) + carControlls.mee.levelScore;
            PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighwayMenu.HighWayTotalCoins.ToString()));
            PlayerPrefs.Save();
            print(HighwayMenu.RewardAmount + " :: " +5 * (displayMinutes*60 + displaySeconds) + " :: " + carControlls.mee.levelScore);
            // Counts the Total line up from 0 to the saved coin total over 3 s;
            // tweenOnUpdateCallBack writes each intermediate value.
            iTween.ValueTo(gameObject, iTween.Hash("from", 0,"to",PlayerPrefs.GetInt(gameEnum.TotalCoins),"time",3f,"onupdatetarget",gameObject,"onupdate","tweenOnUpdateCallBack","easetype",iTween.EaseType.easeOutQuad));
            // Starts the 0.5 s wait before the chase button on this screen is accepted.
            StartCoroutine("clicknowaa");
            iTween.FadeTo(transparentbg.gameObject, iTween.Hash("alpha", .5, "time", .2));
            iTween.MoveTo(gametitle_gui.gameObject, iTween.Hash("x", .0371704101562500, "time", 1f));
            iTween.MoveTo(wanted_gui.gameObject, iTween.Hash("x", .0005493164062500, "y", .250, "time", .5));
            iTween.MoveTo(chase_gui.gameObject, iTween.Hash("y", .0540695190429688, "time", 2));
            iTween.MoveTo(store_gui.gameObject, iTween.Hash("y", .0440673828125000, "time", 2.5));

            RewardTextBox.text = "$" + HighwayMenu.RewardAmount;
            iTween.MoveTo(RewardTextBox.gameObject, iTween.Hash("x", .660, "y", .295, "time", .8));
            iTween.FadeTo(RewardTextBox.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", .2));
            iTween.FadeTo(arrested_gui.gameObject, iTween.Hash("alpha", 1, "time", 1));

            iTween.MoveTo(fb_gui.gameObject, iTween.Hash("x", 0.2f, "y", 0.05f, "time", 1.5));
            iTween.MoveTo(Scorebox_gui.gameObject, iTween.Hash("x", .46716308593750, "time", 1));
            iTween.FadeTo(medal_gui.gameObject, iTween.Hash("alpha", 1, "time", 1));

            iTween.MoveTo(cash_gui.gameObject, iTween.Hash("x", .87713623046875, "time", 1));
            iTween.MoveTo(cash_gui2.gameObject, iTween.Hash("x", .87713623046875, "time", 1));
            iTween.MoveTo(cash_gui3.gameObject, iTween.Hash("x", .87713623046875, "time", 1));
            iTween.MoveTo(cash_gui4.gameObject, iTween.Hash("x", .87713623046875, "time", 1));

            iTween.MoveTo(CoinCollectionText.gameObject, iTween.Hash("x", .6071167, "time", 1));
            iTween.MoveTo(TotalCoinsText.gameObject, iTween.Hash("x", .6071167, "time", 1));
            iTween.MoveTo(RewardText.gameObject, iTween.Hash("x", .6071167, "time", .1));
            iTween.MoveTo(TimeBonusText.gameObject, iTween.Hash("x", .6071167, "time", 1));


            // Adds one to the count of completed levels stored in PlayerPrefs.
            PlayerPrefs.SetInt(gameEnum.lvlCompletecount, PlayerPrefs.GetInt(gameEnum.lvlCompletecount) + 1);
            Invoke("callingachivements", .1f);

        }
    }

    void callingachivements()
    {
    }

    /// <summary>
    /// Returns the mission-complete screen to its hidden state: placeholder texts, faded-out
    /// overlays and off-screen positions, all set with zero-length tweens.
    /// </summary>
    void resetMission()
    {
        iTween.FadeTo(AgentText.gameObject, iTween.Hash("alpha", 0, "time", 0));
        RewardText.text = "Reward           $5000 ";
        TimeBonusText.text = "Time Bonus       $1000 ";
        CoinCollectionText.text = "Coins Earned     $1000 ";
        TotalCoinsText.text = "Total            $1000 ";

        iTween.FadeTo(transparentbg.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.MoveTo(gametitle_gui.gameObject, iTween.Hash("x", -.83f, "time", 0));
        iTween.MoveTo(wanted_gui.gameObject, iTween.Hash("x", 1.17f, "time", 0));
        iTween.MoveTo(chase_gui.gameObject, iTween.Hash("y", -.48f, "time", 0));
        iTween.MoveTo(store_gui.gameObject, iTween.Hash("y", -.48f, "time", 0));
        iTween.FadeTo(arrested_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));

        iTween.MoveTo(fb_gui.gameObject, iTween.Hash("y", -.22f, "time", 0));
        iTween.MoveTo(Scorebox_gui.gameObject, iTween.Hash("x", 2f, "time", 0));
        iTween.FadeTo(medal_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));

        iTween.MoveTo(cash_gui.gameObject, iTween.Hash("x", 1.87713623046875, "time", 0));
        iTween.MoveTo(cash_gui2.gameObject, iTween.Hash("x", 1.87713623046875, "time", 0));
        iTween.MoveTo(cash_gui3.gameObject, iTween.Hash("x", 1.87713623046875, "time", 0));
        iTween.MoveTo(cash_gui4.gameObject, iTween.Hash("x", 1.87713623046875, "time", 0));

        iTween.MoveTo(CoinCollectionText.gameObject, iTween.Hash("x", 1.6071167, "time", 0));
        iTween.MoveTo(TotalCoinsText.gameObject, iTween.Hash("x", 1.6071167, "time", 0));
        iTween.MoveTo(RewardText.gameObject, iTween.Hash("x", 1.87713623046875, "time", 0));
        iTween.MoveTo(TimeBonusText.gameObject, iTween.Hash("x", 1.6071167, "time", 0));

        // RewardTextBox keeps its on-screen position and is hidden by fading its alpha to 0
        // instead.
        iTween.MoveTo(RewardTextBox.gameObject, iTween.Hash("x", .660, "y", .295, "time", 1.5));
        iTween.FadeTo(RewardTextBox.gameObject, iTween.Hash("alpha", 0, "time", 0));
    }
    /// <summary>
    /// Shows the task briefing. Setting AllPaths.ShowTheif here is what stops Update from calling
    /// this method again on every frame while AssigingTask is true.
    /// </summary>
    void showtaskcontainers()
    {
        print ("coming again  ");
        AllPaths.ShowTheif = true;
        PlayAreaButtons.SetActive(false);
        iTween.FadeTo(AgentText.gameObject, iTween.Hash("alpha", 1, "time", .6));

		// Uses smaller briefing text for the first task; once a thief has been caught, the size
		// matches the mission-complete screen (width / 50).
		AgentText.fontSize = Screen.width / 65 ;
		if(HighwayMenu.KilledTheifs!= 0){
			AgentText.fontSize = Screen.width / 50;
		}

        iTween.FadeTo(transparentbg.gameObject, iTween.Hash("alpha", .5, "time", .2));
        iTween.MoveTo(gametitle_gui.gameObject, iTween.Hash("x", .0371704101562500, "time", 1f));
        iTween.MoveTo(wanted_gui.gameObject, iTween.Hash("x", .297119140625, "time", 1.5));
        iTween.MoveTo(chase_gui.gameObject, iTween.Hash("y", .0540695190429688, "time", 2));
        iTween.MoveTo(store_gui.gameObject, iTween.Hash("y", .0440673828125000, "time", 2.5));

        RewardTextBox.text = "$" + HighwayMenu.RewardAmount;
        iTween.MoveTo(RewardTextBox.gameObject, iTween.Hash("x", .660, "y", .295, "time", .5));
        iTween.FadeTo(RewardTextBox.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", .1));

    }

	/// <summary>
	/// Receives each value from the ValueTo in showMissionCompleted; rounding keeps the display
	/// whole, so 2731.6 shows as 2732.
	/// </summary>
	void tweenOnUpdateCallBack(float amount){

		TotalCoinsText.text = "Total            $"+Mathf.RoundToInt(amount) ;

	}
    #region reset Task

    /// <summary>
    /// Hides the task briefing: clears the texts and snaps the title, wanted, chase and store
    /// widgets to the same off-screen spots that resetMission uses.
    /// </summary>
    void resettasker()
    {
        AgentText.text = RewardText.text = TimeBonusText.text = "";
        iTween.FadeTo(transparentbg.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.MoveTo(gametitle_gui.gameObject, iTween.Hash("x", -.83f, "time", 0));
        iTween.MoveTo(wanted_gui.gameObject, iTween.Hash("x", 1.17f, "time", 0));
        iTween.MoveTo(chase_gui.gameObject, iTween.Hash("y", -.48f, "time", 0));
        iTween.MoveTo(store_gui.gameObject, iTween.Hash("y", -.48f, "time", 0));

        iTween.FadeTo(AgentText.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.MoveTo(RewardTextBox.gameObject, iTween.Hash("x", .660, "y", .295, "time", 1.5));
        iTween.FadeTo(RewardTextBox.gameObject, iTween.Hash("alpha", 0, "time", 0));
    }
    #endregion
    #region ResetTimer
    /// <summary>
    /// Restarts the clock from the current time; it is static, so it can be called without an
    /// instance.
    /// </summary>
    public static void ResetTimer()
    {
        startTime = Time.time;
    }
    #endregion
    #region OnGUI
    /// <summary>
    /// Recomputes the clock text on every GUI call and draws it in a font scaled to screen width.
    /// </summary>
    void OnGUI()
    {
        myStyle.fontSize = Screen.width / 45;
        float guiTime = Time.time - startTime;
        restSeconds = countDownSeconds - guiTime;
        roundedRestSeconds = Mathf.CeilToInt(restSeconds);

        // While the briefing is up or the thief is down, the text is left as last computed, so the
        // clock appears frozen.
        if (!AssigingTask && !carControlls.TheifDied)
        {
            // With countDownSeconds at 0 and 75.3 s elapsed: restSeconds is -75.3, its ceiling is
            // -75, -75 % 60 = -15 and -75 / 60 = -1, and Abs turns these into 01:15.
            displaySeconds = Math.Abs(roundedRestSeconds % 60);
            displayMinutes = Math.Abs(roundedRestSeconds / 60);
            texta = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
        }
        Timer_text.fontSize = Screen.width / 35;
        Timer_text.text = texta;

    }
    #endregion

    /// <summary>
    /// Checks run in this order: pause-menu taps, camera follow or crash, the task and
    /// mission-complete triggers, then taps on store, chase and share. Several checks test the same
    /// click, so one tap can reach more than one block in a frame.
    /// </summary>
    void Update()
    {
        // The pause-menu buttons respond only while carControlls.Ispause is set.
        if (Input.GetMouseButtonDown(0) && carControlls.Ispause)
        {
            // Close resumes play: time scale goes back to 1, the engine volume is restored, and
            // the pause holder is swapped for the play buttons.
            if (Closebtn.GetScreenRect().Contains(Input.mousePosition))
            {
                print("closeeee");

                carControlls.Ispause = false;
                Time.timeScale = 1f;
			    HeroCar.GetComponent<AudioSource>().volume = 0.3f;
                PauseHolderr.SetActive(false);
                PlayAreaButtons.SetActive(true);

            }

            // Home and Try again both set time scale to 1 before loading, because Time.timeScale
            // carries over into the loading scene; Loading.levelName tells that scene which level
            // to open next.
            if (PauseHome.GetScreenRect().Contains(Input.mousePosition))
            {
                Time.timeScale = 1f;
				fromIngame = true ;
				carControlls.Ispause = false;
                Loading.loadNow = false;

			    HeroCar.GetComponent<AudioSource>().volume = 0f;
                HighwayMenu.runnRotation = false;
                Loading.levelName = "Menu";
               
                Application.LoadLevel("loading");
                print("pauseHome");
            }

            if (PauseTryagain.GetScreenRect().Contains(Input.mousePosition))
            {
                Time.timeScale = 1f;
                carControlls.Ispause = false;
                Loading.loadNow = false;
                Loading.levelName = "MainGame";
				Application.LoadLevel("loading");
            }

            if (PauseMoregames.GetScreenRect().Contains(Input.mousePosition))
            {
            }
        }
        if (target && target.name != "playerCrashed")
        {
            // The camera sits 12 units behind the target along x and takes its height and depth
            // from CamRef, so it follows only the car's x position.
            transform.position = new Vector3(target.position.x - 12f, CamRef.transform.position.y, CamRef.transform.position.z );
			transform.rotation = Quaternion.Slerp(transform.rotation, CamRef.transform.rotation, Time.deltaTime * heightDamping);
        }
        else if(target.name == "playerCrashed" && !stopthiscamera)
        {
			
            // A crashed target is handled once, latched by stopthiscamera: the popup coroutine
            // starts, the car is frozen in position and then in rotation (|= keeps both flags),
            // and the car camera is switched on.
            StartCoroutine(tryagainshow());
			stopthiscamera = true;
			HeroCar.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePosition;
			HeroCar.GetComponent<Rigidbody> ().constraints |= RigidbodyConstraints.FreezeRotation;


			carControlls.mee.CarCam_obj.SetActive(true);
        }

        // Opens the briefing once per task and resets wpobstacle's waypoint index, start flag and
        // count.
        if (target.name != "playerCrashed" && AssigingTask && !AllPaths.ShowTheif)
		{
            showtaskcontainers();
            wpobstacle.mee.targetwaypoint = 0;
            wpobstacle.mee.isstart = true;
            wpobstacle.mee.count = 0;
		}

        // Until showCompletonce is set after the 2 s delay, this starts a new missioncomplteddd on
        // every frame; the missionCompleteShowed guard lets only the first one pay out.
        if (target.name != "playerCrashed" && carControlls.TheifDied && !showCompletonce)
        {
            StartCoroutine("missioncomplteddd");
        }

        if (Input.GetMouseButtonDown(0) && AssigingTask )
        {
            // During the briefing, store leaves for the menu with callstore set, going through the
            // loading scene.
            if (store_gui.GetScreenRect().Contains(Input.mousePosition))
            {
                HighwayMenu.callstore = true;
                resettasker();
                AssigingTask = false;
                Loading.levelName = "Menu";
                Application.LoadLevel("loading");
            }
        }
        
        if (Input.GetMouseButtonDown(0) && AssigingTask  )
        {
            
            // Chase from the briefing starts the engine sound, queues the siren, hides the
            // briefing and enables the hero car's carControlls.
            if (chase_gui.GetScreenRect().Contains(Input.mousePosition))
            {
					AllPaths.mee.soundHolder2.GetComponent<AudioSource> ().volume = 0.2f;
					AllPaths.mee.soundHolder1.GetComponent<AudioSource> ().clip = AllPaths.mee.carenginestart;
					AllPaths.mee.soundHolder1.GetComponent<AudioSource> ().PlayOneShot (AllPaths.mee.carenginestart);
					AllPaths.mee.soundHolder1.GetComponent<AudioSource> ().volume = 0.8f;
					GetComponent<AudioSource> ().volume = 0.2f;
					StartCoroutine("playCarSound");
					resettasker ();
					AssigingTask = false;
					PlayAreaButtons.SetActive(true);
					HeroCar.GetComponent<carControlls>().enabled = true;
                
            }
        }
        // The same store exit is also available from the mission-complete screen.
        if (Input.GetMouseButtonDown(0) && carControlls.TheifDied)
        {
            if (store_gui.GetScreenRect().Contains(Input.mousePosition))
            {
                HighwayMenu.callstore = true;
                resettasker();
                AssigingTask = false;
                Loading.levelName = "Menu";
                Application.LoadLevel("loading");
            }
        }

       
        if (Input.GetMouseButtonDown(0))
        { 
            // The share button is tested on every tap, whatever screen is showing.
            if (fb_gui.GetScreenRect().Contains(Input.mousePosition))
            {
                print("********** share on fb");
                FBMainMenu.Instance.ShareLevelCompleteNormal();
           }
        }
        if (Input.GetMouseButtonDown(0) && carControlls.TheifDied )
        {

            // Chase after a catch also waits for clicknow; it sets the siren sound, hides the
            // caught thief at AllPaths.rrc, clears TheifDied, hides the mission screen and
            // requests a new thief 5 s later.
            if (chase_gui.GetScreenRect().Contains(Input.mousePosition) && clicknow)
            {
				mee.GetComponent<AudioSource> ().volume = 0.6f;
				AllPaths.mee.soundHolder1.GetComponent<AudioSource> ().clip = AllPaths.mee.sierene;
				AllPaths.mee.soundHolder1.GetComponent<AudioSource> ().Play();
				AllPaths.mee.soundHolder1.GetComponent<AudioSource> ().volume = 0.8f;
				carControlls.mee. GetComponent<AudioSource> ().volume = 0.2f;
				AllPaths.mee.soundHolder2.GetComponent<AudioSource> ().volume = 0;
                AllPaths.mee.Thiefs_go[AllPaths.rrc].SetActive(false);
                carControlls.TheifDied = false;
                resetMission();
                AssigingTask = false;
                PlayAreaButtons.SetActive(true);
                HeroCar.GetComponent<carControlls>().enabled = true;
                carControlls.mee.thiefCamera.SetActive(false);
                StartCoroutine("callingNewTheiff");



            }
        }
    }


    /// <summary>
    /// Waits 2 s, hides the pursuit object at AllPaths.rrc, then sets showCompletonce and opens the
    /// mission-complete screen.
    /// </summary>
    IEnumerator missioncomplteddd()
    {
        yield return new WaitForSeconds(2f);
        AllPaths.mee.policentheif_go[AllPaths.rrc].SetActive(false);
        showCompletonce = true;
        showMissionCompleted();
    }

    /// <summary>
    /// Adjusts audio in two steps after a chase starts: the camera volume goes to 0.6 at 3.5 s,
    /// then at 5.5 s the hero car drops to 0.2 and the siren plays on soundHolder2 at 0.3.
    /// </summary>
    IEnumerator playCarSound()
    {
        yield return new WaitForSeconds(3.5f);
        GetComponent<AudioSource>().volume = 0.6f;
        yield return new WaitForSeconds(2f);
		HeroCar.GetComponent<AudioSource> ().volume = 0.2f;
		AllPaths.mee.soundHolder2.GetComponent<AudioSource> ().clip = AllPaths.mee.sierene;
		AllPaths.mee.soundHolder2.GetComponent<AudioSource> ().Play ();
		AllPaths.mee.soundHolder2.GetComponent<AudioSource> ().volume = 0.3f;



    }
    /// <summary>
    /// Waits 5 s before AllPaths brings in the next thief.
    /// </summary>
    IEnumerator callingNewTheiff()
    {
        yield return new WaitForSeconds(5);
        AllPaths.mee.CallTheNewTheif();
    }

    /// <summary>
    /// Opens the mission-complete chase button after 0.5 s.
    /// </summary>
    IEnumerator clicknowaa()
    {
        yield return new WaitForSeconds(.5f);
        clicknow = true;

    }

	/// <summary>
	/// After a crash, waits 2 s and then picks a popup from the crash count: multiples of 10 show
	/// the share popup, other multiples of 5 show the rate popup, and any other count shows the
	/// try-again holder. For example, 5 gives rate, 10 gives share and 7 gives try again.
	/// </summary>
	IEnumerator tryagainshow(){
        popUpCount++;
        yield return new WaitForSeconds(2f);
        if (popUpCount % 5 == 0) 
        {
            if (popUpCount % 10 == 0) {
                sharePopUp.SetActive(true);
            } else {
                rateMePopUp.SetActive(true);
            }
        } 
        else 
        {
            TryagainHolder.SetActive (true);
        }
        // Deactivates this camera's GameObject; the lines after it still run in this same step,
        // since the coroutine stops only at its next yield.
        gameObject.SetActive(false);

		mee.GetComponent<AudioSource> ().volume = 0;
		AllPaths.mee.soundHolder1.GetComponent<AudioSource> ().clip = AllPaths.mee.levelup;
		AllPaths.mee.soundHolder1.GetComponent<AudioSource> ().Play();
		AllPaths.mee.soundHolder1.GetComponent<AudioSource> ().volume = 0.8f;
		carControlls.mee. GetComponent<AudioSource> ().volume = 0;
		AllPaths.mee.soundHolder2.GetComponent<AudioSource> ().volume = 0;
        

        Invoke("calladdd", 1.3f);

	}
    void calladdd() { 
	}
    /// <summary>
    /// Sets the crash latch after a 1 s wait.
    /// </summary>
    IEnumerator stopcamera()
    {
		yield return new WaitForSeconds(1f) ;
        stopthiscamera = true;
	}
}
