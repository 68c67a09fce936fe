/*
 * Runs a level: it activates only the saved car, starts looping background music, builds a level
 * timer whose duration depends on the scene's build index, and wires the dialog button events to
 * the handlers here. Update turns Escape and left clicks, raycast through the camera named
 * "hcamera", into pause, menu, restart, next-level and sound-toggle actions. Pause and resume
 * mirror each other by toggling Time.timeScale, the static flags and the HUD objects.
 * SetGameOverWithCrash ends the level as a win (1) or time-out (2) and stores the elapsed time and
 * level progress in PlayerPrefs. When the "MaxEarning" pref equals 2, timer pausing, resuming and
 * reading are skipped or replaced by Time.time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class GamePlayScript : MonoBehaviour {

	public GameGUI gameGUI;
	
	
	private string activeCar;
	public bool gamegui=true;
	private Sprite soundButtonSprite1;
	public bool font=true;
	public GameObject OverMM;
	public GameObject OverNX;
	public GameObject OverRS;
	public GameObject timeupRS;
	public GameObject timeupMM;
	public GameObject timergui;
	
	private Sprite soundButtonSprite2;
	private GameTimer gameTimer;
	private GameObject prefab_timer;
	private GameObject prefab_game_timer;
	public GameObject pausedalog;
	public GameObject dialougebuttons;
	private GUISkin skin_font;
	public GameObject pause_sprite;
	public GameObject timesupdialouge;
	
	private bool dialoguecheck=true;
	/// <summary>
	/// Static, so other scripts can read them and they keep their values across scene loads; Start
	/// clears the first two, and ResetGame clears all three but only runs outside FreeMode.
	/// </summary>
	public static bool isGameOver,isGamePaused,isCrashed;
	
	private GameObject selectedCar;
	public GameObject gameoverD;
	private SmoothFollow smoothFollowScript;
	private int totalcash;
	private int totalcoins;
	private int highscore;
	public static int life=5;
	private int level;
	private int totalCars=5;
	
	private bool isGameStarted;
	
	private GamePauseDialog pauseDialog;
	private GameOverDialog gameOverDialog;
	
	private ConfirmationExitDialog exitDialog;
	private ConfirmationRestartDialog restartDialog;
	private control_help help;
	private Dailogesbutton pausedalogscript;
	private Rotation rotate;
	public Sprite permannet;
	private SpritesheetAnimation lifebar;
	private Texture2D bg_transparent;
	public GameObject loading;
	public GameObject Licence;
	public GameObject Ok;
	private Camera hcamera;
	private RaycastHit hit,hit1;
	private int count;
	public GameObject MapCamera;
	
	
	private AudioClip sound_ignition, sound_win, sound_fail, sound_star, sound_touch,sound_crash,sound_coinMixer;
	
	private int formula;

	private int[] Level_BestTime;
	
	private int[] Level_WorstTime;
	private int[] CoinDelay_Array;
	
	private Texture2D levelName;
	private GameObject coin;
	
	
	
	private CoinScript coinScript;
	
	private GameObject label;
	
	/// <summary>
	/// Runs after Start has read "score" into totalcash, so the "cash" value read here is the one
	/// that remains. The false set on isGameStarted is overwritten by Start right after, under the
	/// same condition.
	/// </summary>
	private void ResetGame(){
		isGameOver = false;
		isGamePaused = false;
		isCrashed = false;
		
		
		totalcash = PlayerPrefs.GetInt("cash", 0);
		
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			isGameStarted = false;
		} 
		
	}
	void Start () {
		
		
		AdMob.StopAdMob();
		
		isGameOver = false;
		isGamePaused = false;
		
		MapCamera=GameObject.Find("MapCamera");
		
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
						FlurryAgent.Instance.onEndSession ();
				}
		
		soundButtonSprite2=Resources.Load <Sprite>("Main Menu/sound2");
		soundButtonSprite1=Resources.Load <Sprite>("Main Menu/sound1");
		
		// The same field is reused for all three buttons and ends up holding the restart button's
		// component; each subscription stays attached to its own button.
		pausedalogscript = resume.GetComponent<Dailogesbutton>();
		pausedalogscript.Touch_down_click += Button_Resume_OnClick;
		
		pausedalogscript = mainmenu.GetComponent<Dailogesbutton>();
		pausedalogscript.Touch_down_click += Button_MainMenu_OnClick;
		
		pausedalogscript = restart.GetComponent<Dailogesbutton>();
		pausedalogscript.Touch_down_click += Button_Restart_OnClick;
		
		
		// Camera.allCameras lists only enabled cameras; one named exactly "hcamera" must be among
		// them, since Update raycasts through it every frame.
		for(int i=0;i<Camera.allCameras.Length;i++)
		{
			if(Camera.allCameras[i].name =="hcamera")
			{
				hcamera=Camera.allCameras[i];
			}
		}
		
		 level = Application.loadedLevel;
		label = GameObject.Find("Label");
		GUITexture labelTexture = (GUITexture)label.GetComponent(typeof(GUITexture));
		
		labelTexture.transform.Translate(0,1,0);
		Level_BestTime=new int[]{17,19,24,23,18,25,25,20,26,35,32,40,30,40,50, 43,35,28,54,36};
		Level_WorstTime=new int[]{30,30,30,120,60,30,50,50,55,35,50,50,60,120,120, 120,60,60,120,120};
		CoinDelay_Array=new int[]{10,10,10,10,10,17,20,17,18,15,23,21,20,21,30, 35,18,20,27,27};
		
		
		
		String selectedcar = PlayerPrefs.GetString("selected_car", "car1");
		
		
		activeCar=PlayerPrefs.GetString("selected_car");
		
		Screen.orientation=ScreenOrientation.Landscape;
		
		PlayerPrefs.SetFloat("gametime",2000);
		
		
		sound_ignition = (AudioClip)Resources.Load("Sounds/car1", typeof(AudioClip));
		sound_win = (AudioClip)Resources.Load("Sounds/win", typeof(AudioClip));
		sound_fail = (AudioClip)Resources.Load("Sounds/fail", typeof(AudioClip));
		sound_star = (AudioClip)Resources.Load("Sounds/star", typeof(AudioClip));
		sound_touch = (AudioClip)Resources.Load("Sounds/click", typeof(AudioClip));
		sound_crash = (AudioClip)Resources.Load("Sounds/crash", typeof(AudioClip));
		sound_coinMixer = (AudioClip)Resources.Load("Sounds/coins_mixdown5", typeof(AudioClip));
		
		
		GameObject[] players = GameObject.FindGameObjectsWithTag("Cars");
		
		
		// Keeps only the car whose name matches the saved selection (car1 when none is saved) and turns off every other car
		// tagged "Cars". If no name matches, selectedCar stays null and the next line fails.
		foreach(GameObject player in players) {
			
			if(player.name == selectedcar)
			{   selectedCar = GameObject.Find(selectedcar);
			}
			else
			{
				player.SetActive(false);
			}
			
		}
		rotate=(Rotation)selectedCar.GetComponent(typeof(Rotation));
		
		
		// The audio property returns the object's first AudioSource, which is this new one when
		// the object had none before.
		BackGroundMusic = gameObject.AddComponent<AudioSource> ();
		BackGroundMusic.clip= backGroundmusic;
		BackGroundMusic.loop = true;
		BackGroundMusic.playOnAwake = true;
		BackGroundMusic.rolloffMode = AudioRolloffMode.Linear;
		audio.Play();
		totalcash = PlayerPrefs.GetInt("score");
		
		PlayerPrefs.SetInt("car1",1);
		
		
		// A scene object used only as a template for CreateGameTimer; it is deactivated after the
		// clone is made, so only the clone's GameTimer runs.
		prefab_game_timer = new GameObject("GameTimer");
		prefab_game_timer.AddComponent("GameTimer");
		
		
		
		
		if(Application.loadedLevelName != "FreeMode")
		{
			// Durations step by build index: 3–5 gives 100, 6–8 gives 200, and so on up to 18–23
			// giving 600, e.g. index 10 gets 300. Outside 3–23 no timer is made and StartTime
			// below has nothing to call.
			if (Application.loadedLevel >= 3 && Application.loadedLevel < 6) 
			{
				
				gameTimer =	CreateGameTimer (100);
			}
			
			if (Application.loadedLevel >= 6 && Application.loadedLevel < 9) {
				gameTimer =CreateGameTimer (200);
			}
			
			if (Application.loadedLevel >= 9 && Application.loadedLevel < 12) {
				gameTimer =CreateGameTimer (300);
			}
			
			if (Application.loadedLevel >= 12 && Application.loadedLevel < 15) {
				gameTimer =CreateGameTimer (400);
			}
			
			if (Application.loadedLevel >= 15 && Application.loadedLevel < 18) {
				gameTimer =CreateGameTimer (500);
			}
			
			if (Application.loadedLevel >= 18 && Application.loadedLevel <= 23) {
				gameTimer =CreateGameTimer (600);
			}
			
			PlayerPrefs.SetInt("Mode",1);
			gameTimer.StartTime();
			
			prefab_game_timer.SetActive(false);
			
			// These dialog objects raise events that route back to this script's handlers, so the
			// handlers must stay subscribed for the buttons to work.
			gameGUI = new GameGUI();
			help=new control_help();
			help.button_k+=button_k;
			
			
			gameGUI.MainMenu_Button_Pause_OnClick += MainMenu_Button_Pause_OnClick;
			
			gameOverDialog = new GameOverDialog();
			gameOverDialog.Button_Restart_OnClick +=Button_Restart_OnClick;
			gameOverDialog.Button_MainMenu_OnClick+=Button_MainMenu_OnClick;
			gameOverDialog.Button_Next_OnClick+=Button_Next_OnClick;
			
			gameOverDialog.leaderboard+=leader_board_submit_score;
			
			exitDialog = new ConfirmationExitDialog();
			exitDialog.Exit_Button_Yes_OnClick +=Exit_Button_Yes_OnClick;
			exitDialog.Exit_Button_No_OnClick +=Exit_Button_No_OnClick;
			
			
			
			
			restartDialog = new ConfirmationRestartDialog();
			restartDialog.Restart_Button_Yes_OnClick+=Restart_Button_Yes_OnClick;
			restartDialog.Restart_Button_No_OnClick+=Restart_Button_No_OnClick;
			
			
			this.gameObject.AddComponent("SpritesheetAnimation");
			lifebar=(SpritesheetAnimation)this.gameObject.GetComponent("SpritesheetAnimation");
			lifebar.SetActive(false);
			bg_transparent = (Texture2D) Resources.Load("bg_transparent", typeof(Texture2D));
			
			skin_font = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
			
			
			ResetGame();
			
			transform.tag = "GamePlay";
			
			
			LoadHintDialog();
			
			skin_font.label.fontSize = (int)Utils.getY(25);
			
			if(PlayerPrefs.GetInt("MaxEarning") != 2)
			{
				isGameStarted = true;
			}
			
		}
	}
	
	void button_k()
	{
	}
	/// <summary>
	/// On an Android device it starts sign-in when the player is not signed in; when signed in it
	/// only logs.
	/// </summary>
	void leader_board_submit_score()
	{
		Play_ButtonClickSound();
		
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
						GooglePlayCenterWrapper.Instance ();
						if (GooglePlayCenterWrapper.isSignedIn ()) {
								Debug.Log (" Unity *** scoresubmit.signedin   ");
						} else {
								GooglePlayCenterWrapper.beginSignIn ();
				
						}
				}
		
		
		
	}
	
	/// <summary>
	/// Time is restored before loading because the win branch freezes it. Build index 4 instead
	/// shows the Licence object and stops steering before loading the next scene, skipping the
	/// car-unlock step.
	/// </summary>
	void Button_Next_OnClick()
	{
	
		loading.SetActive (true);
		Time.timeScale = 1;	
		Play_ButtonClickSound();
		gameOverDialog.Hide();
		
		if(Application.loadedLevel==4)
		{Licence.SetActive(true);
			gamegui=false;
			font=false;
			rotate.stopsteer=false;
			Application.LoadLevel(Application.loadedLevel + 1);
			return;
		}
		
		loadCarUnlockDialog();
		Application.LoadLevel(Application.loadedLevel + 1);
		
	}
	
	/// <summary>
	/// After game over it reloads at once; from the pause menu it opens a confirmation instead,
	/// hiding the pause dialog until No brings it back.
	/// </summary>
	void Button_Restart_OnClick()
	{
		Play_ButtonClickSound();
		if(isGameOver)
		{
			loading.SetActive (true);
			gameOverDialog.Hide();
			gameTimer.Pause ();
			StopGameObjects (false);
			Application.LoadLevel(Application.loadedLevel);
			
		}
		else
		{  dialoguecheck=false;
			restartDialog.Show();
			pausedalog.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Pausing set timeScale to 0, so it is restored before the reload.
	/// </summary>
	void Restart_Button_Yes_OnClick()
	{
		gamegui=true;
		font=true;
		Time.timeScale = 1;
		Play_ButtonClickSound();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void Restart_Button_No_OnClick()
	{
		Play_ButtonClickSound();
		restartDialog.Hide();
		dialoguecheck=true;
		pausedalog.SetActive(true);
	}
	
	
	
	/// <summary>
	/// After game over it leaves at once. The "rateus" counter goes up by one per exit (3 becomes
	/// 4) unless it holds -1, which stays fixed. During play it opens the exit confirmation
	/// instead.
	/// </summary>
	void Button_MainMenu_OnClick()
	{
		Play_ButtonClickSound();
		
		if(isGameOver)
		{
			if(PlayerPrefs.GetInt("rateus", 0) != -1)
				PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus", 0) + 1);
			
			PlayerPrefs.SetInt("ad_flag", 2);
			PlayerPrefs.Save();
			Time.timeScale = 1;
			Application.LoadLevel(0);
		}
		else
		{
			dialoguecheck=false;
			exitDialog.Show();
			gamegui=false;
			pausedalog.SetActive(false);
		}
	}
	
	/// <summary>
	/// Undoes each change made by MainMenu_Button_Pause_OnClick; the timer is resumed through
	/// ResumeGame, but time itself is restarted here.
	/// </summary>
	void Button_Resume_OnClick()
	{   Time.timeScale = 1;
		rotate.stopsteer=true;
		gamegui=true;
		font=true;
		Play_ButtonClickSound();
		pausedalog.SetActive(false);
		isGamePaused = false;
		timergui.SetActive(true);
		MapCamera.SetActive(true);
		ResumeGame();
		
	}
	
	
	/// <summary>
	/// Reached from Escape and from the pause sprite; Update skips Escape once the game is over.
	/// The interstitial ad is requested before the pause takes effect.
	/// </summary>
	void MainMenu_Button_Pause_OnClick()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			AdMob.showInterstitial();
		}
		
		gamegui=false;
		font=false;
		rotate.stopsteer=false;
		pausedalog.SetActive(true);
		MonoBehaviour.print("sdfasdfasdfasasdd");
		MapCamera.SetActive(false);
		Time.timeScale = 0;
		timergui.SetActive(false);
		isGamePaused = true;
		PauseGame();
	}
	
	void Exit_Button_Yes_OnClick()
	{
		Play_ButtonClickSound();
		
		if(PlayerPrefs.GetInt("rateus", 0) != -1)
			PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus", 0) + 1);
		
		PlayerPrefs.SetInt("ad_flag", 2);
		PlayerPrefs.Save();
		
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
	
	void Exit_Button_No_OnClick()
	{   dialoguecheck=true;
		Play_ButtonClickSound();
		exitDialog.Hide();
		pausedalog.SetActive(true);
	}
	
	/// <summary>
	/// The timer is left alone when "MaxEarning" is 2, but time is frozen either way.
	/// </summary>
	void PauseGame()
	{
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			gameTimer.Pause();
		}
		StopGameObjects(true);
	}
	
	void ResumeGame()
	{
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			gameTimer.Resume();
		}
	}
	
	/// <summary>
	/// true freezes time; false lets it run again.
	/// </summary>
	public void StopGameObjects(bool stop)
	{
		Time.timeScale = stop ? 0 : 1;
	}
	
	void RateUs_Button_Sure_OnClick()
	{
		Play_ButtonClickSound();
	}
	
	void Button_Continue_OnClick()
	{
		Play_ButtonClickSound();
	}
	//timeMode methods
	
	public void RestartPassengerTime()
	{
		if(PlayerPrefs.GetInt("passengers") != 0)
		{
			//Start the passenger timer
			gameTimer.reset();
			gameTimer.StartTime();
		}
		
	}
	
	/// <summary>
	/// Elapsed time comes from the level timer, or from Time.time (scaled seconds since the game
	/// started, not since this level) when "MaxEarning" is 2. For 135 seconds it stores "135 sec",
	/// mm 2 and ss 15. Values other than 1 or 2 only store the time, vibrate and save.
	/// </summary>
	public void SetGameOverWithCrash(int val)
	{
		
		//1 for normal mode victory, 2 for timeout
		int time;
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			time = gameTimer.GetElapsedTime();
		}
		else
		{
			time =(int) Time.time;
		}
		
		rotate.stopsteer=false;
		
		PlayerPrefs.SetString("time", time + " sec");
		PlayerPrefs.SetInt("mm",time/60);
		PlayerPrefs.SetInt("ss",time%60);
		
		
		Handheld.Vibrate();
		
		
		
		
		bool showad = false;
		
		
		if(val == 1)
		{   Debug.Log("here");
			
			isGameOver = true;
			isGamePaused = true;
			isCrashed = false;
			isGameOver = true;
			
			if(PlayerPrefs.GetInt("MaxEarning") != 2)
			{
				gameTimer.Pause();
			}
			audio.PlayOneShot(sound_win);
			gameoverD.SetActive(true);
			pause_sprite.SetActive(false);
			
			// Hides child 2 of the game-over dialog on build indexes 3 and 23.
			if(Application.loadedLevel==23 || Application.loadedLevel==3)
			{
				gameoverD.transform.GetChild(2).gameObject.SetActive(false);
			}
			
			
			
			gameOverDialog.Show(val);
			
			MapCamera.SetActive(false);
			timergui.SetActive(false);
			// Progress grows by one only when the stored count is at most index − 3: at index 5
			// with "levels" 2 it becomes 3, while replaying index 3 leaves it unchanged.
			if (PlayerPrefs.GetInt ("levels") <= Application.loadedLevel - 3) {
				PlayerPrefs.SetInt ("levels", PlayerPrefs.GetInt ("levels") + 1);
			}
			
			showad = true;
			// This branch does not freeze time itself; the coroutine sets timeScale to 0 after one
			// second. WaitForSeconds counts scaled time, so it can finish only because time is
			// still running.
			StartCoroutine(Waitforme(1.0f));
		}
		
		else if(val == 2)
		{
			isCrashed = true;
			isGameOver = true;
			
			gameTimer.Pause();
			
			isGameOver = true;
			audio.PlayOneShot(sound_fail);
			timesupdialouge.SetActive(true);
			dialougebuttons.SetActive(true);
			
			isGamePaused = true;	
			StopGameObjects(true);
			gameOverDialog.Show(val);
			MapCamera.SetActive(false);
			timergui.SetActive(false);
			showad = true;
		}
		
		// An interstitial ad is requested only when one of the two branches ran, and only on
		// Android.
		if(showad && Application.platform == RuntimePlatform.Android)
		{
			ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
		}
		
		PlayerPrefs.Save();
		
	}
	
	
	/// <summary>
	/// Each raycast block acts only on the frame the left button goes down; every handled button
	/// resets timeScale to 1 before loading a scene.
	/// </summary>
	void Update () {
		
		if(!isGameOver && Input.GetKeyDown(KeyCode.Escape))
		{
			MainMenu_Button_Pause_OnClick();
		}
		
		Ray ray=hcamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit)&& Input.GetMouseButtonDown(0))
		{
			
			// The Ok button advances only on build index 4, where Button_Next_OnClick showed the
			// Licence object.
			if(hit.collider.gameObject == Ok && Application.loadedLevel==4)
			{
				Play_ButtonClickSound();
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			
			if(hit.collider.gameObject == OverMM || hit.collider.gameObject == timeupMM)
			{Debug.Log("paused1");
				Time.timeScale = 1;
				Application.LoadLevel(0);
			}
			if(hit.collider.gameObject == OverRS|| hit.collider.gameObject == timeupRS)
			{
				Debug.Log("paused");
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(hit.collider.gameObject == OverNX)
			{
				Debug.Log("paused");
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			
			
		}
		
		Ray ray1=hcamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray1,out hit)&& Input.GetMouseButtonDown(0))
		{
			
			if (hit.collider.gameObject == pause_sprite) {
				
				Debug.DrawLine(transform.position, hit.point, Color.red);
				Debug.Log("i am clicked");
				MainMenu_Button_Pause_OnClick();
			}
			
			
			
		}
		
		
		// Reuses the first ray, so the sound button is hit-tested from the same screen point and
		// camera.
		if(Physics.Raycast(ray,out hit)&& Input.GetMouseButtonDown(0))
		{
			
			if(hit.collider.gameObject == soundButton)
			{       
				// soundOff tracks the state: turning off clears the music clip and shows the
				// second sprite; turning on restores the clip, calls audio.Play and shows the
				// first sprite.
				if(soundOff==false){
					BackGroundMusic.clip=null;
					soundButton.GetComponent<SpriteRenderer>().sprite=soundButtonSprite2;
					soundOff=true;
					
				}else{
					BackGroundMusic.clip= backGroundmusic;
					audio.Play();
					soundOff=false;
					soundButton.GetComponent<SpriteRenderer>().sprite=soundButtonSprite1;
				}
			}
		}
		
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Clones the template while it is still active, so the clone starts active; the returned
	/// GameTimer is the clone's, configured with the given duration.
	/// </summary>
	GameTimer CreateGameTimer(int delay_) {
		
		GameObject timer = (GameObject)Instantiate(prefab_game_timer, Vector3.zero, Quaternion.identity);
		GameTimer timerScript = (GameTimer)timer.GetComponent("GameTimer");
		
		timerScript.SetTimeDuration(delay_);
		
		return timerScript;
	}
	
	
	/// <summary>
	/// Font size is recomputed on every GUI pass. After game over only the rupee count is drawn;
	/// during play rupees and passengers are drawn only while font is true, which pausing clears.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = skin_font;
		GUI.skin.label.fontSize = (int)Utils.getY(50);
		if (isGameOver) {
			GUI.skin.label.normal.textColor=Color.white;
			GUI.Label(new Rect(Utils.getX(490), Utils.getY(250), 200, 100),""+PlayerPrefs.GetInt("rupees"));
		}
		else
		{
			
			GUI.skin = skin_font;
			if(font==true)
			{
				GUI.Label(new Rect(Utils.getX(670), Utils.getY(160), 200, 100),""+PlayerPrefs.GetInt("rupees"));
				GUI.Label(new Rect(Utils.getX(690), Utils.getY(190), 200, 100),""+PlayerPrefs.GetInt("passengers"));
			}
		}
		
		GUI.depth=1;
		if(exitDialog!=null && exitDialog.isShown)
		{
			// A full-screen transparent texture is drawn under each shown confirmation dialog.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
			exitDialog.OnGUI();
		}
		
		if(restartDialog!=null && restartDialog.isShown)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
			restartDialog.OnGUI();
		}
		
	}
	
	
	Texture2D texture_dialog_carUnlock, texture_dialog_carHint, texture_Bike, texture_dialog_sureUnlock;
	
	Texture2D texture_dialog_useit;
	GUISkin button_Ok, button_Dismiss, button_UnlockIt, button_GetIt, button_UseIt,button_Later;
	GUISkin skin_font_hint;
	
	int unlockedCash, unlockedCoins;
	string unlockedName;
	
	bool showHintDialog= false;
	int showUnlockDialog=0;
	private UnlockCarDialog unlockCarDialog;
	
	void LoadHintDialog()
	{
		
		
		
		
		
	}
	
	void loadCarUnlockDialog()
	{
		
	}
	
	public void UnlockCar_Yes_OnClick()
	{    
		
		
		
		
		
	}
	
	public void UnlockCar_No_OnClick()
	{
		unlockCarDialog.Hide();
		Play_ButtonClickSound();
	}
	
	void GUI_CarUnlock() {
		
	}
	
	AudioSource mainsource;
	AudioSource BackGroundMusic;
	public AudioClip backGroundmusic;
	
	/// <summary>
	/// Plays on the object's first AudioSource as a one-shot, so it overlaps the looping music
	/// rather than replacing it.
	/// </summary>
	void Play_ButtonClickSound()
	{
		
		audio.PlayOneShot(sound_touch);
	}
	
	
	IEnumerator waitForDialog(float wat) {
		yield return new WaitForSeconds(wat);
		
	}
	
	/// <summary>
	/// Waits in scaled time, then freezes the game; used after a win so the dialog appears before
	/// time stops.
	/// </summary>
	IEnumerator Waitforme(float tim) {
		yield return new WaitForSeconds(tim);
		Time.timeScale = 0;
	}
	
	
	
	public GameObject resume;
	public GameObject mainmenu;
	public GameObject restart;
	public GameObject gameplaySound;
	public GameObject soundButton;
	/// <summary>
	/// Starts false, meaning the background music is on.
	/// </summary>
	bool soundOff=false;
	
	
	
}
