/*
 * Drives three screens shown after a failed chase: the try-again panel, the share popup and the
 * rate-me popup. One component serves all three, and its behaviour branches on the name of the
 * GameObject it sits on. Start looks up and sizes each screen's GUI elements. Update waits until
 * camfollow.mee.stopthiscamera is set, then fills in the texts once per instance; on the try-again
 * panel that step also hides the play controls, banks the run's coins to PlayerPrefs and animates
 * the total. Each left click is routed to loadonclick, which tests it against that screen's button
 * rects.
 */
using UnityEngine;

public class TryagainGui_page : MonoBehaviour {
	
	
	
	
	
	
	public GUITexture moregamesGui;
	public GUITexture ContinueGui;
	public GUITexture BackGui;
	public GUIText LevelScore;
	public GUIText TotalDistanceText;
	public GUIText ScoreeText;
	public GUIText shareText;
	public GUIText rateMeText;
	public GUIText OvertakesText;
	public GUIText TimeBonusText;
	GUITexture Criminlescaped_guii;
	
	
	
	GUITexture Scorebox2_gui;
	
	public GUITexture yourScore;
	
	
	public GUITexture HomeGui;
	GUITexture chaseagain_gui;
	public GUITexture MoreGui;
	GUITexture fbBtns;
	
	GUITexture AchiGui;
	public GUITexture sharePopUp,RateMePopUp;

	public GUITexture shareCloseBtn,rateMeBtn,shareBtn,rateMeCloseBtn;
	public GameObject Playareacontrols;
	/// <summary>
	/// Static, so the value is shared by all instances; it is set to true in Start on the try-again
	/// panel and again on every click.
	/// </summary>
	public static bool fromfail = false;
	
	GUITexture UpgradeNoww;
	
	public static bool showupgradefromtry;
	
	GUITexture home_gui;
	public GUITexture more_gui;
	GUITexture Achiev_gui;
	public GameObject tryAgainHolder;
	
	/// <summary>
	/// Starts true and is cleared after Update's one-time fill, so the coin award and text setup
	/// happen once per instance.
	/// </summary>
	private bool runonce = true;
	
	/// <summary>
	/// Each of the three screens assigns this in Start, so it holds whichever instance started
	/// last.
	/// </summary>
	public static TryagainGui_page mee = null;
	
	
	
	
	
	void Start () {
		
		
		
		
		
		
		mee = this;
		
		Debug.Log("holder :"+this.gameObject.name);
		
		if(this.gameObject.name == "Tryagain_Holder")
		{
			runonce = true;
			// Fires the level-fail action once, after the configured delay, from the try-again screen.
			Invoke ("ShowLCAD",gameConfigs.LcAdDelay);
			fromfail = true;
			fbBtns = GUIUtils.FindAndFit("facebooks");
			showupgradefromtry = false;
		
			
			// Looked up here so Update can hide the play controls once the chase ends; Update
			// reads it without a null check.
			Playareacontrols = GameObject.Find("NewPlayareabtns");
			
			Criminlescaped_guii = GUIUtils.FindAndFit("Criminlescaped_guii");
			chaseagain_gui = GUIUtils.FindAndFit("chaseagain_gui");
			Scorebox2_gui = GUIUtils.FindAndFit("Scorebox2_gui");
			home_gui = GUIUtils.FindAndFit("home_gui");
			Achiev_gui = GUIUtils.FindAndFit("Achiev_gui");
			
			
			// Integer division for the font size, e.g. a 1280-pixel-wide screen gives 1280/25 = 51
			// and an x offset of about 609.5.
			LevelScore.fontSize = Screen.width/25;
			LevelScore.pixelOffset = new Vector2((Screen.width/2.1f),(Screen.height/1.7f));

			
		}
			
			
		
		// The popups take their buttons from the scene by name; tryAgainHolder is never looked up
		// in code, so it has to be set in the Inspector for the popup buttons to bring the panel
		// back.
		if(this.gameObject.name == "SharePopUp")
		{
			Playareacontrols = GameObject.Find("NewPlayareabtns");
			shareBtn = GameObject.Find("shareBtn").GetComponent<GUITexture>();
			sharePopUp = GameObject.Find("ShareBg").GetComponent<GUITexture>();
			shareCloseBtn = GameObject.Find("shareCloseBtn").GetComponent<GUITexture>();
			
			SetToScaleController (shareBtn);
			SetToScaleController (sharePopUp);
			SetToScaleController(shareCloseBtn);

			shareText.fontSize = Screen.width/25;
			shareText.pixelOffset = new Vector2((Screen.width/2.1f),(Screen.height/1.7f));
		}


		if (this.gameObject.name == "RateMePopUp") 
		{
			Playareacontrols = GameObject.Find("NewPlayareabtns");
			rateMeBtn = GameObject.Find("rateMeBtn").GetComponent<GUITexture>();
			RateMePopUp = GameObject.Find("RateMeBg").GetComponent<GUITexture>();
			rateMeCloseBtn = GameObject.Find("rateMeCloseBtn").GetComponent<GUITexture>();

			SetToScaleController (rateMeBtn);
			SetToScaleController (RateMePopUp);
			SetToScaleController(rateMeCloseBtn);
			
			rateMeText.fontSize = Screen.width/25;
			

			rateMeText.pixelOffset = new Vector2((Screen.width/2.1f),(Screen.height/1.7f)); 



		}


		
		
	}

	void SetToScaleController(GUITexture guiObject)
	{
		
		// Replaces the inset with the rect ScaleController.scaledRect builds from origin 0,0 and
		// the texture's current width and height, so any inset offset set in the scene is dropped.
		guiObject.pixelInset = ScaleController.scaledRect(0f,0f,guiObject.pixelInset.width,guiObject.pixelInset.height);
		
	}
	
	void ShowLCAD()
	{
		Debug.Log("LEVEL FAIL AD>>>>");
		// The level-fail action is skipped when gameConfigs.mee is missing.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,1);
		}
		
	}
	
	/// <summary>
	/// Each button is checked with its own if, so a click inside overlapping rects fires every
	/// matching action; positions are screen pixels, the same space GetScreenRect uses.
	/// </summary>
	void loadonclick(Vector2 position)
	{
		fromfail = true;
		if(this.gameObject.name == "Tryagain_Holder")	
		{
			if(fbBtns.GetScreenRect().Contains(position))
			{
				
				
				Debug.Log("Share Btn");
				FBMainMenu.Instance.ShareLevelCompleteNormal();
			}
			
			
			if(chaseagain_gui.GetScreenRect().Contains(position))
			{
				// Sets the Loading statics before switching to the "loading" scene; the
				// caught-criminal count is reset after the call, and that line still runs because
				// execution continues past LoadLevel.
				Loading.loadNow = false;
				Loading.levelName = "MainGame";
				Application.LoadLevel("loading");
				HighwayMenu.KilledTheifs = 0;
			}
			
			if(Achiev_gui.GetScreenRect().Contains(position))
			{
				gameConfigs.moreGames();
			}
				
			
			if(home_gui.GetScreenRect().Contains(position))
			{
				Loading.loadNow = false;
				Loading.levelName = "Menu";
				Application.LoadLevel("loading");
				print("tryMeny");
				
				HighwayMenu.KilledTheifs = 0;
			}

			
		}
		



		if(this.gameObject.name == "SharePopUp")
		{
			// Both popup buttons do the same thing: hide this popup and reactivate the try-again
			// panel.
			if(shareBtn.GetScreenRect().Contains(position)  && this.gameObject.name == "SharePopUp")
			{
				this.gameObject.SetActive(false);
				tryAgainHolder.SetActive(true);
			}

			if(shareCloseBtn.GetScreenRect().Contains(position) && this.gameObject.name == "SharePopUp")
			{
				this.gameObject.SetActive(false);
				tryAgainHolder.SetActive(true);
			}
		}



		if(this.gameObject.name == "RateMePopUp")
		{

			if(rateMeBtn.GetScreenRect().Contains(position)  && this.gameObject.name == "RateMePopUp")
			{
				this.gameObject.SetActive(false);
				tryAgainHolder.SetActive(true);
			}

			if(rateMeCloseBtn.GetScreenRect().Contains(position) && this.gameObject.name == "RateMePopUp")
			{
				this.gameObject.SetActive(false);
				tryAgainHolder.SetActive(true);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Runs only once the camera has stopped; camfollow.mee is read every frame by all three
		// checks, so it must exist whenever this component updates.
		if(camfollow.mee.stopthiscamera && runonce && this.gameObject.name == "Tryagain_Holder")
		{
			
		if(Playareacontrols.activeInHierarchy)
		{
		Playareacontrols.SetActive(false);
		}
		
		
		
		ScoreeText.fontSize = Screen.width/30;
		ScoreeText.pixelOffset = new Vector2((Screen.width/1.8f),(Screen.height/2.2f));
		ScoreeText.text = "Criminals Caught  : "+HighwayMenu.KilledTheifs ;
		
		TotalDistanceText.fontSize = Screen.width/30;
		TotalDistanceText.pixelOffset = new Vector2((Screen.width/1.8f),(Screen.height/2.8f));
		TotalDistanceText.text = "Total Distance      : "+carControlls.mee.LevelDistance+" km  ";
		
		OvertakesText.fontSize = Screen.width/35;
		OvertakesText.pixelOffset = new Vector2((Screen.width/1.8f),(Screen.height/3.8f));
		OvertakesText.text = "Close OverTakes      : "+carControlls.mee.CloseOverTakes;
		
		TimeBonusText.fontSize = Screen.width/35;
		TimeBonusText.pixelOffset = new Vector2((Screen.width/1.8f),(Screen.height/5.6f));
		// Shows only the time part of the award added below, e.g. 2 min 5 s displays 2*125 = $250.
		TimeBonusText.text = "Time Bonus               : $"+(2 * ((camfollow.displayMinutes * 60) + camfollow.displaySeconds));
		
		
		
		// Adds 2 coins per displayed second plus levelScore, once per run; e.g. 1 min 30 s with
		// levelScore 50 adds 2*90+50 = 230.
		HighwayMenu.HighWayTotalCoins = HighwayMenu.HighWayTotalCoins+(2 * ((camfollow.displayMinutes * 60) + camfollow.displaySeconds ) + carControlls.mee.levelScore);
		// The new total is stored as an int through a string round trip, and PlayerPrefs.Save
		// writes it out immediately rather than waiting for the application to quit.
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighwayMenu.HighWayTotalCoins.ToString()));
		PlayerPrefs.Save();
		// Cleared so nothing shows during the tween's one-second delay; the tween then counts from
		// 0 up to the saved total over 2 seconds with ease-out.
		LevelScore.text = string.Empty;
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", 0 , "to", PlayerPrefs.GetInt(gameEnum.TotalCoins), 
		                                              "time", 2f, 
		                                              "onupdatetarget", gameObject, 
		                                              "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad,"delay",1));
		
		runonce = false;
		}


		if(camfollow.mee.stopthiscamera && runonce && this.gameObject.name == "SharePopUp")
		{
			shareText.fontSize = Screen.width/30;
			shareText.pixelOffset = new Vector2((Screen.width/1.8f),(Screen.height/2.2f));
			shareText.text ="Please Share This Game!!" ;
			runonce = false;
		}

		if(camfollow.mee.stopthiscamera && runonce && this.gameObject.name == "RateMePopUp")
		{
			rateMeText.fontSize = Screen.width/30;
			rateMeText.pixelOffset = new Vector2((Screen.width/1.8f),(Screen.height/2.2f));
			rateMeText.text ="Please Rate This Game!!" ;
			runonce = false;
		}
		
		
		// Clicks are handled on every screen regardless of runonce, so the buttons respond even
		// before the camera stops.
		if(Input.GetMouseButtonDown(0))
		{	
			loadonclick(Input.mousePosition);
		}
	}
	
	void tweenOnUpdateCallBack(float amount)
	{
		// Receives each interpolated value from the iTween started in Update and rounds it, e.g.
		// 229.6 shows as $230.
		LevelScore.text = "Total Money $"+Mathf.RoundToInt(amount);
	}
	
}
