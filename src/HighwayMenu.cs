/*
 * Runs the menu scene: a camera that eases toward a target transform, a timed intro, a
 * car-selection page with buy and play controls, a settings page, and two overlay panels for free
 * coins and paid coin packs. Start loads owned cars and the coin balance from PlayerPrefs, finds
 * every GUITexture and hides it, then either reveals the upgrade page at once (when the static
 * callstore flag is set) or runs the Showtitle intro. Update tests each button's screen rectangle
 * on a mouse press, and while pageIs is "ClickedNext" or "ClickedPrev" it slides the outgoing and
 * incoming cars. Coroutines with fixed waits reset the flags that gate input (clickNow,
 * Inminiscreen, pageIs), so taps made during a transition are ignored. The coin balance lives in
 * the static HighWayTotalCoins and is written to PlayerPrefs after each purchase or reward.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Static fields such as PoliceCarNumber, CarsBuyed and callstore keep their values across scene
/// loads, so coming back to the menu keeps the last selected car; mee is set to the instance whose
/// Start ran last.
/// </summary>
public class HighwayMenu : MonoBehaviour {

	private bool Showtitlee;
	public GameObject bribeviaLogo,highwaytitle;
	public Transform CamRef;
	/// <summary>
	/// Lerp and Slerp factors per second for the camera in Update; at 1.0 and 60 fps each frame
	/// closes about 1/60 of the remaining gap.
	/// </summary>
	private float SpeedPos=1.0f, SpeedRot=1.0f;

	//guitextures
	private GUITexture gametitle;
	private GUITexture upgrade_btn; 
	private GUITexture settings_btn;
	private GUITexture rolloverupgrade_btn;
	private GUITexture rolloversettings_btn;

	private GUITexture availablemoney_gui;
	private GUITexture costbox_gui;
	private GUITexture prevarrow;
	private GUITexture nextarrow;
	private GUITexture Achiev_gui;
	private GUITexture leader_gui;
	private GUITexture buyCar_gui;
	private GUITexture play_gui;
	private GUITexture timuzsetting_gui;
	private GUITexture soundGui;
	public GameObject moregamesgui;
	private GUITexture freecoins_gui;
	private GUITexture buycoins_gui;
	/// <summary>
	/// Package id used in the store link of the download reward; getMoreGamesPhpData replaces it
	/// with the downloaded text when the request succeeds.
	/// </summary>
	private string gameID = "com.examplegames.highway3d";

	//txts
	public GUIText taptocontinue;
	public GUIText AvailableMoney_txt;
	public GUIText carCost_txt;

	//vars
	public string pageIs="UpgradePage";
	public GameObject SecondCamera;
	/// <summary>
	/// False for 0.8 s after a settings or upgrade tap (see enablebuttons), which blocks repeated
	/// page switches.
	/// </summary>
	private bool clickNow=true;
	private bool removetitle;
	private GameObject outgoingCar, incomingCar;

	/// <summary>
	/// Index of the car on display, shared by PoliceCars, CarPrices and CarsBuyed; the next arrow
	/// only advances while it is below 6.
	/// </summary>
	public static int PoliceCarNumber = 0;
	public static bool runnRotation = false;

	/// <summary>
	/// dummypos3 is the display spot; an outgoing car moves to dummypos1 after a next tap and to
	/// dummypos2 after a prev tap.
	/// </summary>
	public Transform dummypos1;
	public Transform dummypos2;
	public Transform dummypos3;

	public Transform cam1a;
	public Transform cam2a;
	public Transform cam3a;
	public Transform cam4a;
	public Transform cam5a;
	public Transform cam6a;
	public GameObject[] PoliceCars;
	/// <summary>
	/// Price per car index; 7 entries, so indices 0 to 6 can be read.
	/// </summary>
	public static int[] CarPrices = {0,50000,100000,150000,205000,250000,350000};
	/// <summary>
	/// 1 marks an owned car; index 0 starts owned, and Start sets the others from the saved car
	/// keys.
	/// </summary>
	public static int[] CarsBuyed = {1,0,0,0,0,0,0,0,0,0};
	public static int[] RewardsToEarn = {5000,10000,5000,15000,5000};
	public static float TotalCoins = 0;
	public static int KilledTheifs = 0;
	public static float HighWayTotalCoins = 0;
	public static bool callstore=false;
	public static int RewardAmount;

	public AudioClip CarSwap;
	public AudioClip sirenSingle;
	public AudioClip carbuyorplay;
	public GameObject singleShotSound;
	//logic vars
	public static HighwayMenu mee;
	private GUITexture transperent_gui;
	private GUITexture like_free;
	private GUITexture share_free;
	private GUITexture download_free;
	private GUITexture home_gui;
	public static GUITexture minipack;
	private GUITexture superpack;
	private GUITexture ultrapack;
	private GUITexture hugepack;
	private GUITexture noads;

	private GUITexture check_ok_like;
	private GUITexture check_ok_share;
	private GUITexture check_ok_download;
	private GUITexture check_ok_p1;
	private GUITexture check_ok_p2;
	private GUITexture check_ok_p3;
	private GUITexture check_ok_p4;
	private GUITexture check_ok_p5;

	bool onTimeclick;
	/// <summary>
	/// Infreecoinss or Inbuycoinss is set on the tap that opens its panel, while Inminiscreen
	/// becomes true 0.5 s later; taps on panel items need Inminiscreen.
	/// </summary>
	bool Inbuycoinss = false;
	bool Infreecoinss = false;
	bool Inminiscreen = false;
	private GUITexture UnlockAllVehiclesBtn;
	public GUITexture fb_connect;
	public GameObject adfreeBtn;
	/// <summary>
	/// Once set, these stop a second tap from scheduling the same reward during its Invoke delay;
	/// being static, they stay set for the rest of the process.
	/// </summary>
	static bool addedDownloadMoney = false;
	static bool addedShareMoney = false;
	static bool addedLikeMoney = false;
	public static int showads=0;

	/// <summary>
	/// Requests a text value; on success it becomes gameID, and on error the default gameID stays
	/// and only a log line is written.
	/// </summary>
	IEnumerator getMoreGamesPhpData (){
		print ("devlog Loading Data from php");
		WWW downloader = new WWW("http://games.example/apps/moregames/dg.php");
		yield return downloader;
		if (downloader.error == null) {
			print ("devlog Data free cash downlo=" + downloader.text);
			gameID=downloader.text;
		} else {
			print ("devlog error getting dggame data: " + downloader.error + downloader.text);
			
		}
	}
	/// <summary>
	/// Marks car1 in PlayerPrefs and owned for this session so that the car-1 branch in the arrow handlers shows play instead
	/// of the login button.
	/// </summary>
	public void CheckForSecondCar(){
		
		
		
		// Shows play and hides the login button at once, whatever car is currently displayed.
		play_gui.enabled=true;
		fb_connect.enabled = false;
		
		
		
		Debug.Log ("CHK>>>>in second car");
		PlayerPrefs.SetString(gameEnum.car1,"true");
		CarsBuyed[1]=1;
	}
	void Start () {

		// Keeps the device screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions( gameConfigs.MENU_page , 1);	

		}
		Debug.Log("Menu Ad Call");
		carControlls.TheifDied=false;


		mee = this;
		runnRotation = false;
		// Scales the prompt to the screen; at 1280 px wide the x offset is 1280/6.5 ≈ 196.9 and
		// the font size is 1280/35 = 36 by integer division.
		taptocontinue.pixelOffset=new Vector2(Screen.width/6.5f,Screen.height/130);
		taptocontinue.fontSize=Screen.width/35;
		 // The balance is stored as an int and held here as a float.
		 HighWayTotalCoins= PlayerPrefs.GetInt(gameEnum.TotalCoins);
		AvailableMoney_txt.text="$"+HighWayTotalCoins;
		AvailableMoney_txt.fontSize=Screen.width/45;
		
		carCost_txt.fontSize=Screen.width/35;
		//vehicles buyed 
		if(PlayerPrefs.GetString(gameEnum.car0)=="true"){
			CarsBuyed[0]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car1)=="true"){
			CarsBuyed[1]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car2)=="true"){
			CarsBuyed[2]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car3)=="true"){
			CarsBuyed[3]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car4)=="true"){
			CarsBuyed[4]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car5)=="true"){
			CarsBuyed[5]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car6)=="true"){
			CarsBuyed[6]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car7)=="true"){
			CarsBuyed[7]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car8)=="true"){
			CarsBuyed[8]=1;
		}
		// Hides every car, then shows only the selected one at the display spot.
		foreach(GameObject g in PoliceCars){
			g.SetActive(false);
		}
		PoliceCars[PoliceCarNumber].SetActive(true);
		PoliceCars[PoliceCarNumber].transform.position=dummypos3.transform.position;
		removetitle=false;
		// A FadeTo with time 0 makes the object transparent at once; the same pattern hides each
		// control below until it is faded in.
		iTween.FadeTo(taptocontinue.gameObject,iTween.Hash("alpha",0,"time",0));
		bribeviaLogo.SetActive(true);
		highwaytitle.SetActive(true);
		CamRef = cam1a;
		//fb Connect Btn
		fb_connect=GUIUtils.FindAndFit("FConnect");
		//menu titles
		gametitle=GUIUtils.FindAndFit("Gametitle");
		upgrade_btn=GUIUtils.FindAndFit("upgrade_btn");
		settings_btn=GUIUtils.FindAndFit("settings_btn");
		//rollovers
		rolloverupgrade_btn=GUIUtils.FindAndFit("rolloverupgrade_btn");
		rolloversettings_btn=GUIUtils.FindAndFit("rolloversettings_btn");
		//avlbl money
		availablemoney_gui=GUIUtils.FindAndFit("availablemoney_gui");
		costbox_gui=GUIUtils.FindAndFit("costbox_gui");
		//arrows
		nextarrow=GUIUtils.FindAndFit("prevarrow");
		prevarrow=GUIUtils.FindAndFit("nextarrow");
		//Achiev buttn
		Achiev_gui=GUIUtils.FindAndFit("Achiev_gui");
		leader_gui=GUIUtils.FindAndFit("leader_gui");
		//buy car
		buyCar_gui=GUIUtils.FindAndFit("buyCar_gui");
		//play
		play_gui=GUIUtils.FindAndFit("play_gui");

		UnlockAllVehiclesBtn=GUIUtils.FindAndFit("UnlockAllVehicles");

		//gettin free money
		freecoins_gui = GUIUtils.FindAndFit("freecoins_gui");
		buycoins_gui = GUIUtils.FindAndFit("buycoins_gui");

		transperent_gui = GUIUtils.FindAndFit("transperent_gui");
		like_free = GUIUtils.FindAndFit("like_free");
		share_free = GUIUtils.FindAndFit("share_free");
		download_free = GUIUtils.FindAndFit("download_free");
		home_gui = GUIUtils.FindAndFit("home_gui");
		minipack = GUIUtils.FindAndFit("minipack");
		superpack = GUIUtils.FindAndFit("superpack");
		ultrapack = GUIUtils.FindAndFit("ultrapack");
		hugepack = GUIUtils.FindAndFit("hugepack");
		noads = GUIUtils.FindAndFit("noads");

		timuzsetting_gui = GUIUtils.FindAndFit ("timuzsetting_gui");
		soundGui = GUIUtils.FindAndFit ("soundGui");

		check_ok_like = GUIUtils.FindAndFit ("check_ok_like");
		check_ok_share = GUIUtils.FindAndFit ("check_ok_share");
		check_ok_download = GUIUtils.FindAndFit ("check_ok_download");
		check_ok_p1 = GUIUtils.FindAndFit ("check_ok_p1");
		check_ok_p2 = GUIUtils.FindAndFit ("check_ok_p2");
		check_ok_p3 = GUIUtils.FindAndFit ("check_ok_p3");
		check_ok_p4 = GUIUtils.FindAndFit ("check_ok_p4");
		check_ok_p5 = GUIUtils.FindAndFit ("check_ok_p5");

		// The check marks stay hidden until a reward is granted or a pack is bought during this
		// visit.
		check_ok_like.enabled = false;
		check_ok_share.enabled = false;
		check_ok_download.enabled = false;
		check_ok_p1.enabled = false;
		check_ok_p2.enabled = false;
		check_ok_p3.enabled = false;
		check_ok_p4.enabled = false;
		check_ok_p5.enabled = false;




		// Parks the title off screen at x = -2 so a later MoveTo to x = 0 slides it in.
		gametitle.transform.position=new Vector3(-2,gametitle.transform.position.y,gametitle.transform.position.z);
		iTween.FadeTo(upgrade_btn.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(UnlockAllVehiclesBtn.gameObject,iTween.Hash("alpha",0,"time",0));

		iTween.FadeTo(rolloverupgrade_btn.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(rolloversettings_btn.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(availablemoney_gui.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(AvailableMoney_txt.gameObject,iTween.Hash("alpha",0,"time",0));

		//free cash
		iTween.FadeTo(freecoins_gui.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(buycoins_gui.gameObject,iTween.Hash("alpha",0,"time",0));
		//free money panel

		
		iTween.FadeTo(transperent_gui.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(like_free.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(share_free.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(download_free.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(home_gui.gameObject,iTween.Hash("alpha",0,"time",0));
		//minipacks
		iTween.FadeTo(minipack.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(superpack.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(ultrapack.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(hugepack.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(noads.gameObject,iTween.Hash("alpha",0,"time",0));
		// Puts both pages' controls off screen before either page is revealed.
		upgardePageButtonsReset();
		settingPageButtonsReset();
		
		// Skips the intro and reveals the upgrade page at once, with the camera already aimed at
		// cam4a.
		if(callstore){
			CamRef=cam4a;
			bribeviaLogo.SetActive(false);
			iTween.FadeTo(taptocontinue.gameObject,iTween.Hash("alpha",0,"time",0.5f));
			bribeviaLogo.SetActive(false);
			highwaytitle.SetActive(false);
			iTween.MoveTo(gametitle.gameObject,iTween.Hash("x",0,"time",0.5f,"delay",0));
			
			iTween.FadeTo(upgrade_btn.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.8));
			iTween.FadeTo(UnlockAllVehiclesBtn.gameObject,iTween.Hash("alpha",1,"time",2,"delay",1.5));
			
			iTween.FadeTo(availablemoney_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2));
			iTween.FadeTo(AvailableMoney_txt.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2.5));
			iTween.FadeTo(rolloverupgrade_btn.gameObject,iTween.Hash("alpha",0,"time",0.1,"delay",0));
			singleShotSound.GetComponent<AudioSource>().clip=sirenSingle;
			singleShotSound.GetComponent<AudioSource>().PlayOneShot(sirenSingle);
			singleShotSound.GetComponent<AudioSource>().volume=0.4f;
			// Blocks settings and upgrade taps until enablebuttons restores clickNow 0.8 s later.
			clickNow=false;
			StartCoroutine("enablebuttons");
			
			iTween.FadeTo(freecoins_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2.5));
			iTween.FadeTo(buycoins_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2.5));
			settingPageButtonsReset();
			ShowupgardePageButtons();
			
		}else{
			StartCoroutine("Showtitle");
		}
		onTimeclick = false;
		
		// Runs beside the intro; until it finishes, gameID keeps its default.
		StartCoroutine ("getMoreGamesPhpData");

	}
	void calladd(){
	}

	void queryInventoryFailedEvent( string error )	{
		
	}
	//reset highway
	void upgardePageButtonsReset(){
		iTween.FadeTo(rolloverupgrade_btn.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(carCost_txt.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.MoveTo(costbox_gui.gameObject,iTween.Hash("y",-1,"time",0));
		iTween.MoveTo(nextarrow.gameObject,iTween.Hash("x",-2,"time",0));
		iTween.MoveTo(prevarrow.gameObject,iTween.Hash("x",2,"time",0));
		iTween.FadeTo(UnlockAllVehiclesBtn.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.MoveTo(Achiev_gui.gameObject,iTween.Hash("y",-1,"time",0));
		iTween.MoveTo(settings_btn.gameObject,iTween.Hash("y",-1,"time",0));
		iTween.MoveTo(leader_gui.gameObject,iTween.Hash("y",-1,"time",0));
		iTween.MoveTo(buyCar_gui.gameObject,iTween.Hash("y",-1,"time",0));
		iTween.MoveTo(play_gui.gameObject,iTween.Hash("y",-1,"time",0));
	}
	/// <summary>
	/// The more-games object slides down to y = -5 over 3 s after 0.8 s, rather than being hidden
	/// at once.
	/// </summary>
	void settingPageButtonsReset(){
		iTween.FadeTo(rolloversettings_btn.gameObject,iTween.Hash("alpha",0,"time",0.5f));
		
		iTween.FadeTo(timuzsetting_gui.gameObject,iTween.Hash("alpha",0,"time",0f));
		iTween.FadeTo(soundGui.gameObject,iTween.Hash("alpha",0,"time",0f));
		iTween.MoveTo(moregamesgui,iTween.Hash("y",-5f,"time",3,"delay",0.8));
	}
	
	/// <summary>
	/// Eases the camera toward CamRef every frame; changing CamRef is how each page switch moves
	/// the view.
	/// </summary>
	void Update () {
		transform.position = Vector3.Lerp (transform.position, CamRef.position, Time.deltaTime * SpeedPos);
		transform.rotation = Quaternion.Slerp (transform.rotation, CamRef.rotation, Time.deltaTime * SpeedRot);
		
		// Each button below is tested on its own in the same frame, so one tap can trigger every
		// control whose rectangle holds the pointer and whose conditions pass.
		if(Input.GetMouseButtonDown(0)){
			if(settings_btn.GetScreenRect().Contains(Input.mousePosition)&&clickNow&&!Inminiscreen){
				clickNow=false;
				StartCoroutine("enablebuttons");
				CamRef=cam6a;
				
				singleShotSound.GetComponent<AudioSource>().clip=sirenSingle;
				singleShotSound.GetComponent<AudioSource>().PlayOneShot(sirenSingle);
				singleShotSound.GetComponent<AudioSource>().volume=0.4f;
				upgardePageButtonsReset();
				ShowSettingsPage();
				
			}
			// Not gated by clickNow or the panel flags; it starts a purchase of the product at
			// index 1 of allSkus.
			if(UnlockAllVehiclesBtn.GetScreenRect().Contains(Input.mousePosition)){

				GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[1]);
				
			}
			// Starts a purchase of the product at index 0 of allSkus.
			if(Achiev_gui.GetScreenRect().Contains(Input.mousePosition)&&Achiev_gui.enabled&&!Inminiscreen){

				GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[0]);
			}
			if(upgrade_btn.GetScreenRect().Contains(Input.mousePosition)&&clickNow&&!Inminiscreen){
				
				clickNow=false;
				StartCoroutine("enablebuttons");
				CamRef=cam4a;
				singleShotSound.GetComponent<AudioSource>().clip=sirenSingle;
				singleShotSound.GetComponent<AudioSource>().PlayOneShot(sirenSingle);
				singleShotSound.GetComponent<AudioSource>().volume=0.4f;
				// Turns this camera back on and the second camera off when returning from the
				// settings view.
				GetComponent<Camera>().enabled=true;
				SecondCamera.SetActive(false);
				settingPageButtonsReset();
				ShowupgardePageButtons();
			}
			if(play_gui.GetScreenRect().Contains(Input.mousePosition)&&play_gui.enabled&&!Inminiscreen){
				singleShotSound.GetComponent<AudioSource>().clip=carbuyorplay;
				singleShotSound.GetComponent<AudioSource>().PlayOneShot(carbuyorplay);
				singleShotSound.GetComponent<AudioSource>().volume=1;
				
				// The scene change happens 0.5 s after the sound starts (see startgame).
				StartCoroutine("startgame");
				
			}
			// Buying needs the price to be no more than the balance; for car 2 (100000) with a
			// balance of 120000, the balance drops to 20000, is saved, CarsBuyed[2] becomes 1 and
			// play replaces the buy controls.
			if(buyCar_gui.GetScreenRect().Contains(Input.mousePosition)&&buyCar_gui.enabled&&!Inminiscreen&&CarPrices[PoliceCarNumber]<=HighWayTotalCoins){
				
				HighWayTotalCoins-=CarPrices[PoliceCarNumber];
				AvailableMoney_txt.text="$"+HighWayTotalCoins;
				// The float balance is turned into text and parsed back as an int for
				// PlayerPrefs.SetInt.
				PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
				
				PlayerPrefs.Save();
				CarsBuyed[PoliceCarNumber]=1;
				
				costbox_gui.enabled=false;
				carCost_txt.enabled=false;
				buyCar_gui.enabled=false;
				play_gui.enabled=true;
				// Saves the per-car key so Start marks the car as owned on the next load; keys
				// exist only for indices 0 to 8.
				if(PoliceCarNumber==0){
					PlayerPrefs.SetString(gameEnum.car0,"true");
					print("buyed 1 car");
				}
				if(PoliceCarNumber==1){
					PlayerPrefs.SetString(gameEnum.car1,"true");
					print("buyed 2 car");
				}
				if(PoliceCarNumber==2){
					PlayerPrefs.SetString(gameEnum.car2,"true");
					print("buyed 3 car");
				}
				if(PoliceCarNumber==3){
					PlayerPrefs.SetString(gameEnum.car3,"true");
					print("buyed 4 car");
				}
				if(PoliceCarNumber==4){
					PlayerPrefs.SetString(gameEnum.car4,"true");
				}
				if(PoliceCarNumber==5){
					PlayerPrefs.SetString(gameEnum.car5,"true");
				}
				if(PoliceCarNumber==6){
					PlayerPrefs.SetString(gameEnum.car6,"true");
				}
				if(PoliceCarNumber==7){
					PlayerPrefs.SetString(gameEnum.car7,"true");
				}
				if(PoliceCarNumber==8){
					PlayerPrefs.SetString(gameEnum.car8,"true");
				}
				
			}
			
			// Opens the free-coins or buy-coins panel while no panel is open. Its items fade in, and
			// sendtominscreen lets them take taps 0.5 s later.
			if(freecoins_gui.GetScreenRect().Contains(Input.mousePosition)&&!Inminiscreen&&!Infreecoinss&&!Inbuycoinss){
				Infreecoinss=true;
				moregamesgui.SetActive(false);
				StartCoroutine("sendtominscreen");
				iTween.FadeTo(transperent_gui.gameObject,iTween.Hash("alpha",1,"time",0.5));
				iTween.FadeTo(like_free.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.1));
				iTween.FadeTo(share_free.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.2));
				iTween.FadeTo(download_free.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.3));
				iTween.FadeTo(home_gui.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.4));
			}
			if(buycoins_gui.GetScreenRect().Contains(Input.mousePosition)&&!Inminiscreen&&!Infreecoinss&&!Inbuycoinss){
				Inbuycoinss=true;
				moregamesgui.SetActive(false);
				StartCoroutine("sendtominscreen");
				iTween.FadeTo(transperent_gui.gameObject,iTween.Hash("alpha",1,"time",0.5));
				iTween.FadeTo(minipack.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.1));
				iTween.FadeTo(superpack.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.2));
				iTween.FadeTo(ultrapack.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.3));
				iTween.FadeTo(hugepack.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.4));
				iTween.FadeTo(noads.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.4));
				iTween.FadeTo(home_gui.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.5));
			}
			// Closes whichever panel is open: it clears all three flags, fades out the items of
			// both panels, hides every check mark and shows the more-games object again.
			if(home_gui.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen){
				moregamesgui.SetActive(true);
				Inminiscreen=false;
				Inbuycoinss=false;
				Infreecoinss=false;
				iTween.FadeTo(transperent_gui.gameObject,iTween.Hash("alpha",0,"time",0.5,"delay",0.5));
				iTween.FadeTo(like_free.gameObject,iTween.Hash("alpha",0,"time",0.5,"delay",0.4));
				iTween.FadeTo(share_free.gameObject,iTween.Hash("alpha",0,"time",0.5,"delay",0.3));
				iTween.FadeTo(download_free.gameObject,iTween.Hash("alpha",0,"time",0.5,"delay",0.2));
				iTween.FadeTo(home_gui.gameObject,iTween.Hash("alpha",0,"time",0.5,"delay",0.1));
				
				iTween.FadeTo(minipack.gameObject,iTween.Hash("alpha",0,"time",0));
				iTween.FadeTo(superpack.gameObject,iTween.Hash("alpha",0,"time",0));
				iTween.FadeTo(ultrapack.gameObject,iTween.Hash("alpha",0,"time",0));
				iTween.FadeTo(hugepack.gameObject,iTween.Hash("alpha",0,"time",0));
				iTween.FadeTo(noads.gameObject,iTween.Hash("alpha",0,"time",0,"delay",0));
				
				check_ok_like.enabled=false;
				check_ok_share.enabled=false;
				check_ok_download.enabled=false;
				check_ok_p1.enabled=false;
				check_ok_p2.enabled=false;
				check_ok_p3.enabled=false;
				check_ok_p4.enabled=false;
				check_ok_p5.enabled=false;
				
			}
			// The like reward is offered only until likedFree is saved as "true".
			if(PlayerPrefs.GetString(gameEnum.likedFree)!="true"){
				if(like_free.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen&&Infreecoinss){
						//go to fb and like page
						if(!addedLikeMoney){
							addedLikeMoney = true;
							Application.OpenURL("https://www.facebook.com/examplegames");
							
							// The reward is granted 5 s later by givemoneyLike, whether or not the
							// page was used.
							Invoke("givemoneyLike",5);
						}

				}
			}
			if(PlayerPrefs.GetString(gameEnum.SharedFree)!="true"){
				
				// Schedules the share reward for 5 s later without opening any page.
				if(share_free.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen&&Infreecoinss&&!addedShareMoney){
					print(" ********* share n give money ");
						addedShareMoney = true;
						Invoke("givemoneyShare",5);
						
				}
			}
			if(PlayerPrefs.GetString(gameEnum.DownloadedFree)!="true"){
				if(download_free.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen&&Infreecoinss&&!addedDownloadMoney){
					// Opens the store page for gameID; the reward follows 3 s later.
					Application.OpenURL("market://details?id="+gameID);
					//give money after 3 seconds
					Invoke("givemoneyDownload",3);
					addedDownloadMoney = true;
				}
			}
			// Checked on every tap while the login button is enabled, with no panel or page flag.
			if(fb_connect.enabled)
			{
				if(fb_connect.GetScreenRect().Contains(Input.mousePosition))
				{
					Debug.Log("go to login...");
					FBLoginButton.Obj.OnMouseDown();
				
				}
			}
			// After an arrow tap pageIs leaves "UpgradePage", so further arrow taps are ignored
			// until removeclick sets it back 2.5 s later.
			if (pageIs == "UpgradePage") {
				// Limited only by the index check, not by nextarrow.enabled or an open panel.
				if(nextarrow.GetScreenRect().Contains(Input.mousePosition)&&PoliceCarNumber<6){
					pageIs="ClickedNext";
						runnRotation = true;
						// The Lerp code after input slides the outgoing and the incoming car.
						outgoingCar = PoliceCars[PoliceCarNumber];
						PoliceCars[PoliceCarNumber + 1].SetActive(true);
						incomingCar = PoliceCars[PoliceCarNumber + 1];
						PoliceCarNumber++;
						StartCoroutine("removeclick");
						singleShotSound.GetComponent<AudioSource>().clip=CarSwap;
						singleShotSound.GetComponent<AudioSource>().PlayOneShot(CarSwap);
						singleShotSound.GetComponent<AudioSource>().volume=1;
						
					// Shows play for an owned car, or the price and buy button for one that is not
					// owned, with car 1 as the exception handled next.
					if (CarsBuyed[PoliceCarNumber] == 0) {
							// Until the login sets the car1 key to "true", the login button
							// replaces car 1's price and buy controls.
							if(PoliceCarNumber==1&&PlayerPrefs.GetString(gameEnum.car1)!="true"){
								//show fb connect here
								Debug.Log("Show FConnect here");
								costbox_gui.enabled=false;
								carCost_txt.enabled=false;
								buyCar_gui.enabled=false;
								play_gui.enabled=false;
								fb_connect.enabled = true;
							}else{
	
								fb_connect.enabled = false;
								costbox_gui.enabled=true;
								carCost_txt.enabled=true;
								buyCar_gui.enabled=true;
								play_gui.enabled=false;
								carCost_txt.text="$"+CarPrices[PoliceCarNumber];
							}
							
						} else {
						fb_connect.enabled = false;
						costbox_gui.enabled=false;
						carCost_txt.enabled=false;
						buyCar_gui.enabled=false;
						play_gui.enabled=true;
					}
					
				}
				
				
				// Unlike next, prev is gated by prevarrow.enabled, which is cleared whenever car 0
				// is displayed, and is blocked while a panel is open.
				if(prevarrow.GetScreenRect().Contains(Input.mousePosition)&&prevarrow.enabled&&!Inminiscreen){
					pageIs="ClickedPrev";
						runnRotation = true;
						outgoingCar = PoliceCars[PoliceCarNumber];
						PoliceCars[PoliceCarNumber - 1].SetActive(true);
						incomingCar = PoliceCars[PoliceCarNumber - 1];
						PoliceCarNumber--;
						StartCoroutine("removeclick");
						singleShotSound.GetComponent<AudioSource>().clip=CarSwap;
						singleShotSound.GetComponent<AudioSource>().PlayOneShot(CarSwap);
						singleShotSound.GetComponent<AudioSource>().volume=0.7f;
						
					
					if (CarsBuyed [PoliceCarNumber] == 0) {
							if(PoliceCarNumber==1&&PlayerPrefs.GetString(gameEnum.car1)!="true"){
								//show fb connect here
							Debug.Log("Show FConnect here 1>>>");
							costbox_gui.enabled=false;
							carCost_txt.enabled=false;
							buyCar_gui.enabled=false;
							play_gui.enabled=false;
							fb_connect.enabled = true;
							}else{
								fb_connect.enabled = false;
								costbox_gui.enabled=true;
								carCost_txt.enabled=true;
								buyCar_gui.enabled=true;
								play_gui.enabled=false;
								carCost_txt.text="$"+CarPrices[PoliceCarNumber];
							}
						
					} else {
						fb_connect.enabled = false;
						costbox_gui.enabled=false;
						carCost_txt.enabled=false;
						buyCar_gui.enabled=false;
						play_gui.enabled=true;
						
					}
					
				}
			}
		}		
		// Each frame moves both cars by Time.deltaTime*2 of the remaining distance, about 3.3% at
		// 60 fps, so they ease into place until removeclick ends the slide.
		if(pageIs=="ClickedPrev"){
				outgoingCar.transform.position=Vector3.Lerp(outgoingCar.transform.position,dummypos2.transform.position,Time.deltaTime*2);
				incomingCar.transform.position=Vector3.Lerp(incomingCar.transform.position,dummypos3.transform.position,Time.deltaTime*2);
				// Clears prev at car 0 and re-enables next after a step back.
				if(PoliceCarNumber==0){
					prevarrow.enabled=false;	
				}
				if(PoliceCarNumber<=6){
					nextarrow.enabled=true;
				}
		}
		// The outgoing car stays active at dummypos1; it is only moved, not hidden.
		if(pageIs=="ClickedNext"){
				outgoingCar.transform.position=Vector3.Lerp(outgoingCar.transform.position,dummypos1.transform.position,Time.deltaTime*2);
				incomingCar.transform.position=Vector3.Lerp(incomingCar.transform.position,dummypos3.transform.position,Time.deltaTime*2);
				if(PoliceCarNumber>0){
					prevarrow.enabled=true;	
				}
				if(PoliceCarNumber==6){
					nextarrow.enabled=false;
				}
		}
	}
	/// <summary>
	/// Adds 1000, saves the key and the balance, then reloads the balance from PlayerPrefs so the
	/// displayed value matches the stored int.
	/// </summary>
	void givemoneyLike(){
		
		HighWayTotalCoins+=1000;
		check_ok_like.enabled=true;
		PlayerPrefs.SetString(gameEnum.likedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
		PlayerPrefs.Save();
		HighWayTotalCoins= PlayerPrefs.GetInt(gameEnum.TotalCoins);
		AvailableMoney_txt.text="$"+HighWayTotalCoins;
		
	}
	void givemoneyShare(){
		HighWayTotalCoins+=1000;
		check_ok_share.enabled=true;
		PlayerPrefs.SetString(gameEnum.SharedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
		PlayerPrefs.Save();
		HighWayTotalCoins= PlayerPrefs.GetInt(gameEnum.TotalCoins);
		AvailableMoney_txt.text="$"+HighWayTotalCoins;
		
	}
	/// <summary>
	/// Same steps as givemoneyLike with 2500 and the download key.
	/// </summary>
	void givemoneyDownload(){
		HighWayTotalCoins+=2500;
		check_ok_download.enabled=true;
		PlayerPrefs.SetString(gameEnum.DownloadedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
		PlayerPrefs.Save();
		HighWayTotalCoins= PlayerPrefs.GetInt(gameEnum.TotalCoins);
		AvailableMoney_txt.text="$"+HighWayTotalCoins;
		
	}
	IEnumerator enablebuttons(){
		yield return new WaitForSeconds (0.8f);
		clickNow=true;	
	}
	
	/// <summary>
	/// Grants the share reward after 2 s, with the same steps as givemoneyShare.
	/// </summary>
	IEnumerator givefreecoins(){
		yield return new WaitForSeconds(2f);
		HighWayTotalCoins+=1000;
		check_ok_share.enabled=true;
		PlayerPrefs.SetString(gameEnum.SharedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
		PlayerPrefs.Save();
		HighWayTotalCoins= PlayerPrefs.GetInt(gameEnum.TotalCoins);
		AvailableMoney_txt.text="$"+HighWayTotalCoins;
				
	}
	/// <summary>
	/// Inminiscreen is still false in the frame of the tap that opened the panel, so that tap
	/// cannot also trigger a panel item under it.
	/// </summary>
	IEnumerator sendtominscreen(){
		yield return new WaitForSeconds (0.5f);
		Inminiscreen=true;
	}
	/// <summary>
	/// runnRotation is true for the first 1.5 s of a car change; pageIs returns to "UpgradePage"
	/// after 2.5 s in all, which stops the slide and re-enables arrow taps.
	/// </summary>
	IEnumerator removeclick(){
		yield return new WaitForSeconds(1.5f);
		runnRotation = false;
		yield return new WaitForSeconds(1f);
		
		pageIs="UpgradePage";
	}
	
	/// <summary>
	/// The first reveal after the intro: it calls ShowupgardePageButtons, then fades in the shared
	/// controls with staggered delays between 0.8 s and 3.5 s.
	/// </summary>
	void AtfirstShowupgardePageButtons(){
		pageIs="UpgradePage";
		ShowupgardePageButtons();
		iTween.FadeTo(upgrade_btn.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.8));
		iTween.FadeTo(UnlockAllVehiclesBtn.gameObject,iTween.Hash("alpha",1,"time",2,"delay",1));

		iTween.FadeTo(availablemoney_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.5));
		iTween.FadeTo(AvailableMoney_txt.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2));
		iTween.FadeTo(freecoins_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2.5));
		iTween.FadeTo(buycoins_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2.5));
		iTween.MoveTo(costbox_gui.gameObject,iTween.Hash("y",0.06,"time",2,"delay",2.5));
		iTween.FadeTo(carCost_txt.gameObject,iTween.Hash("alpha",1,"time",2,"delay",3.5));

		
		iTween.MoveTo(nextarrow.gameObject,iTween.Hash("x",0.07,"time",2,"delay",1.8));
		
		iTween.MoveTo(prevarrow.gameObject,iTween.Hash("x",0.88,"time",2,"delay",1.9));
		iTween.MoveTo(buyCar_gui.gameObject,iTween.Hash("y",0.04,"time",0,"delay",2.6));
		iTween.MoveTo(play_gui.gameObject,iTween.Hash("y",0.04,"time",1,"delay",2.8));
		
		
		// The price and buy controls start disabled, leaving play for the owned car shown first;
		// the arrow handlers switch them per car.
		costbox_gui.enabled=false;
		carCost_txt.enabled=false;
		buyCar_gui.enabled=false;
		
		
		
		if(PoliceCarNumber==0){
			prevarrow.enabled=false;
		}
		Invoke("calladd",2);
	}
	/// <summary>
	/// Sets the scene that Loading should open next, then loads the "loading" scene.
	/// </summary>
	IEnumerator startgame(){
		yield return new WaitForSeconds(0.5f);
		Loading.levelName = "MainGame";
		Application.LoadLevel ("loading");
	}
	
	/// <summary>
	/// Moves the upgrade page's controls back on screen with short staggered delays (0 to 0.8 s);
	/// callers reset the settings page first.
	/// </summary>
	void ShowupgardePageButtons(){
		pageIs="UpgradePage";
		print("aaasssd");
		iTween.FadeTo(rolloverupgrade_btn.gameObject,iTween.Hash("alpha",1,"time",0.8f,"delay",0));
		iTween.MoveTo(costbox_gui.gameObject,iTween.Hash("y",0.06,"time",2,"delay",0.2f));
		iTween.FadeTo(carCost_txt.gameObject,iTween.Hash("alpha",1,"time",2,"delay",0.4f));
		iTween.MoveTo(nextarrow.gameObject,iTween.Hash("x",0.07,"time",2,"delay",0.4f));
		
		iTween.MoveTo(prevarrow.gameObject,iTween.Hash("x",0.88,"time",2,"delay",0.6));
		iTween.FadeTo(UnlockAllVehiclesBtn.gameObject,iTween.Hash("alpha",1,"time",0.5));
		iTween.MoveTo(Achiev_gui.gameObject,iTween.Hash("y",0.05,"time",1,"delay",0.4f));
		iTween.MoveTo(leader_gui.gameObject,iTween.Hash("y",0.05,"time",1,"delay",0.6f));
		iTween.MoveTo(settings_btn.gameObject,iTween.Hash("y",0.04,"time",1,"delay",0.8f));
		
		iTween.MoveTo(buyCar_gui.gameObject,iTween.Hash("y",0.04,"time",0,"delay",0.6f));
		iTween.MoveTo(play_gui.gameObject,iTween.Hash("y",0.04,"time",1,"delay",0.5f));
		
		// Disables prev when the first car is shown so it cannot step below index 0.
		if(PoliceCarNumber==0){
			prevarrow.enabled=false;
		}
		
		
	}
	/// <summary>
	/// Reveals the settings items; moregamesgui slides up to y = -0.87, while
	/// settingPageButtonsReset sends it back to -5.
	/// </summary>
	void ShowSettingsPage(){
		pageIs="SettingsPage";
		
		iTween.FadeTo(rolloversettings_btn.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0));
		
		iTween.FadeTo(timuzsetting_gui.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",0.5f));
		iTween.FadeTo(soundGui.gameObject,iTween.Hash("alpha",1,"time",2f,"delay",0.6f));
		iTween.MoveTo(moregamesgui,iTween.Hash("y",-0.87f,"time",3,"delay",0.8));
	}
	/// <summary>
	/// Intro timeline: after 6 s the camera heads to cam2a, after 5 more s the logo hides and it
	/// heads to cam3a, and about 2 s later the upgrade page is revealed, roughly 13 s in total.
	/// </summary>
	IEnumerator Showtitle(){
		yield return new WaitForSeconds (6f);
		CamRef=cam2a;
		//wait till car was zoomed
		yield return new WaitForSeconds (5f);
		
		bribeviaLogo.SetActive(false);
		
		SpeedPos=1;
		CamRef=cam3a;
		yield return new WaitForSeconds(1f);
		
		removetitle=true;
		
		
		yield return new WaitForSeconds(1f);
		// The reveal runs only if nothing changed CamRef during the waits and the scene was not
		// opened with callstore.
		if (CamRef == cam3a && removetitle && ! callstore) {
			CamRef=cam4a;
			removetitle=false;
			
			highwaytitle.SetActive(false);
			
			iTween.MoveTo(gametitle.gameObject,iTween.Hash("x",0,"time",0.5f,"delay",0));
			
			AtfirstShowupgardePageButtons();
			
		}
	}
	
}
