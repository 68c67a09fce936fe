/*
 * Drives the main menu: on start it sets up ads, menu music, skin art and the rate-us dialog, then
 * it handles clicks every frame. Update checks buttons two ways: through Mybutton.HitChecker,
 * which needs a Mybutton instance to have run Start, and through its own raycasts against the
 * settings, steering, tilt, sound and rating objects. Choices are stored in PlayerPrefs. The
 * static disableButtons flag is set while the driving-style or rating panel is open and cleared
 * when it closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenuSceneScript : MonoBehaviour {
	
	public GameObject rateDailog;
	public GameObject like;
	public GameObject dontLike;

	private RateUsDialog rateusDialog;
	public Texture2D background_mainMenu;
	public Texture2D mainMenu_logo;
	/// <summary>
	/// Static, so it keeps its value across scene loads until Start clears it.
	/// </summary>
	public static bool disableButtons = false;

	public GUISkin skin_mainmenu_music;
	public GUISkin skin_mainmenu_sound;
	public GUISkin skin_mainmenu_play;
	public GUISkin skin_mainmenu_coinshop;
	public GUISkin skin_mainmenu_help;
	public GUISkin skin_mainmenu_more;
	public GUISkin skin_mainmenu_topapps;
	public GUISkin skin_mainmenu_feedback;
	
	
	bool soundStopped;
	Sprite soundButtonSprite1;
	Sprite soundButtonSprite2;
	bool trig = false;
	float time =0.0f;
	public AudioClip sound_touch;
	public AudioSource mainmenuSource;
	public Texture2D light1;
	public AudioClip Menubackground;
	public AudioClip soundvocal;
	public GameObject PlayButton;
	public GameObject FeedbackButton;
	public GameObject Leaderboard;
	public GameObject MoreButton;
	public GameObject TopappsButton;
	public GameObject rateus;
	public GameObject tilt;
	public GameObject steering;
	public GameObject settings;
	public GameObject drivingstyle;
	
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	void OnApplicationQuit()
	{
	}
	
	public GameObject soundButton;
	RaycastHit hit;
	
	 /// <summary>
	 /// Writes levels as 20, car1 to car4 as 1 and unlock_all as 10, then saves so the values
	 /// persist.
	 /// </summary>
	 void UnlockAll()
	{
		PlayerPrefs.SetInt("levels",20);
		for(int i=1;i<=4;i++)
		{
			PlayerPrefs.SetInt("car"+i,1);
		}
		PlayerPrefs.SetInt("unlock_all",10);
		PlayerPrefs.Save();
	}
	
	// Use this for initialization
	void Start () 
	{
				AdNetworkID_Android.LoadAdNetworks();
				AdNetworkID_Android.loadMainMenu();
		
				if(Application.platform == RuntimePlatform.Android)
				{
					// Android only: builds a native exit dialog here so the Escape handler can
					// show it; on other platforms exitClassObject stays null.
					exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
					exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
					exitClassObject.Call("CreateExitDialog");
				}
				
				soundButtonSprite2 = Resources.Load<Sprite>("Main Menu/sound2");
				soundButtonSprite1 = Resources.Load<Sprite>("Main Menu/sound1");
		if(PlayerPrefs.GetInt("steering")==0)
		{
			PlayerPrefs.SetInt("steering",0);
		}
		
		if(PlayerPrefs.GetInt("steering")==1)
		{
			PlayerPrefs.SetInt("steering",1);
		}
		// A new looping AudioSource holds the menu track, while the sound toggle below works on
		// the component's audio property instead.
		mainmenuSource=gameObject.AddComponent<AudioSource>();
		mainmenuSource.clip=Menubackground;
		mainmenuSource.loop=true;
		mainmenuSource.playOnAwake = false;
		mainmenuSource.rolloffMode=AudioRolloffMode.Linear;
		audio.Play();
		soundStopped  = false;
		
		disableButtons = false;
		Screen.orientation = ScreenOrientation.Landscape;
		
		rateusDialog = null;
		rateusDialog = new RateUsDialog();
		// The dialog's Later and Sure buttons call back into the two private handlers at the end
		// of this class.
		rateusDialog.RateUs_Button_Later_OnClick += new RateUsDialog.OnClickEvent (RateUs_Button_Later_OnClick);
		rateusDialog.RateUs_Button_Sure_OnClick += new RateUsDialog.OnClickEvent (RateUs_Button_Sure_OnClick);
		
		// Both skin choices default to on (1) when the key is missing.
		if(PlayerPrefs.GetInt("music",1)==1)
		{
			skin_mainmenu_music.button.normal.background = (Texture2D)Resources.Load("Main Menu/sound1",typeof(Texture2D));
			skin_mainmenu_music.button.active.background = (Texture2D)Resources.Load("Main Menu/sound1",typeof(Texture2D));
		}
		else
		{
			skin_mainmenu_music.button.normal.background = (Texture2D)Resources.Load("Score Board/score_sound1",typeof(Texture2D));
			skin_mainmenu_music.button.active.background = (Texture2D)Resources.Load("Score Board/score_sound1",typeof(Texture2D));
		}
		
		if(PlayerPrefs.GetInt("sound",1)==1)
		{
			skin_mainmenu_sound.button.normal.background = (Texture2D)Resources.Load("Score Board/score_sound1",typeof(Texture2D));
			skin_mainmenu_sound.button.active.background = (Texture2D)Resources.Load("Score Board/score_sound1",typeof(Texture2D));
		}
		else
		{
			skin_mainmenu_sound.button.normal.background = (Texture2D)Resources.Load("Main Menu/sound1",typeof(Texture2D));
			skin_mainmenu_sound.button.active.background = (Texture2D)Resources.Load("Main Menu/sound1",typeof(Texture2D));
			
		}
		
		PlayerPrefs.SetInt("ads",1);
		
		PlayerPrefs.Save();
		Debug.Log("MainMenu Initialized");
	}
	
	public void f1()
	{}
	
	
	void Feedback_ButtonClick () 
		{
		Play_ButtonClickSound();
		Play_ButtonClickSound();
		
		AndroidJavaObject instance;
		// Hands the subject, package name, version and address constants to a native email compose
		// activity; because it goes through a Java class, it runs only on Android.
		AndroidJavaClass emailActivity = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		instance = emailActivity.CallStatic<AndroidJavaObject>("instance");
		instance.Call("sendEmail", 
		              AdNetworkID_Android.EMAIL_SUBJECT, 
		              AdNetworkID_Android.PACKAGE_NAME, 
		              AdNetworkID_Android.EMAIL_VERSION, 
		              AdNetworkID_Android.EMAIL_ID);
		
		}
	
	
	void More_ButtonClick()
	{
		Play_ButtonClickSound();
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
		
	}
	void Topapps_ButtonClick()
	{
		Play_ButtonClickSound();
		if(Application.platform == RuntimePlatform.Android)
		{
			LeadBoltWrapper.LoadOfferWall();
		}
	}
	
	void Leader_Board_ButtonClick()
	{
		Play_ButtonClickSound();
	}
	
	/// <summary>
	/// Only waits; nothing happens after the delay.
	/// </summary>
	IEnumerator wait(float time){
		yield return new WaitForSeconds(time);	
	}
	
	/// <summary>
	/// When run as a coroutine, this loads scene 0 after two seconds.
	/// </summary>
	IEnumerator WaitForPurchase(){
		yield return new WaitForSeconds(2f);	
		Application.LoadLevel(0);
		
	}

	public static void buttonActive()
	{
	}
	
	void Update()
	{
		
		
		// Checked every frame, so the leaderboard button hides as soon as purchased becomes 1.
		if(PlayerPrefs.GetInt("purchased")==1)
		{
			Leaderboard.SetActive(false);	
		}
		if (Input.GetMouseButtonDown (0))//Touch Detection
		{
		
			// Play passes the main camera explicitly; the other buttons use the one-argument
			// overload, which also casts from Camera.main.
			if(Mybutton.HitChecker(PlayButton,Camera.main))//Check if it hits any objects
			{
				audio.PlayOneShot(sound_touch);
				Application.LoadLevel (1);
			}
			
			
			//More Button
			if(Mybutton.HitChecker(MoreButton))
			{
				
				Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
				
			}
			
			if(Mybutton.HitChecker(FeedbackButton))
			{
				Feedback_ButtonClick();
			
		 	}
			
			if(Mybutton.HitChecker(TopappsButton))
			{
				Topapps_ButtonClick();
			}
			
			
			if(Mybutton.HitChecker(Leaderboard))
			{
				Leader_Board_ButtonClick();
				Debug.Log("leader board");
			}
			
		}
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Physics.Raycast(ray , out hit))
		{
			if (Input.GetMouseButtonDown (0))//Touch Detection
			{
					// Settings opens the driving-style panel; steering stores 0 and tilt stores 1
					// under the steering key, and each of these closes the panel.
					if(hit.collider.gameObject == settings)//Check if it hits any objects
					{
						drivingstyle.SetActive(true);
						disableButtons = true;
						audio.PlayOneShot(sound_touch);
					}
					
					if(hit.collider.gameObject == steering)//Check if it hits any objects
					{
						PlayerPrefs.SetInt("steering",0);
						disableButtons = false;
						drivingstyle.SetActive(false);
						audio.PlayOneShot(sound_touch);
					}
					
					if(hit.collider.gameObject == tilt)//Check if it hits any objects
					{
						PlayerPrefs.SetInt("steering",1);
						disableButtons = false;
						drivingstyle.SetActive(false);
						audio.PlayOneShot(sound_touch);
					}
			}
			//Sound Button
			if(Input.GetMouseButtonDown (0) && hit.collider.gameObject == soundButton)
			{
				
				// The first press clears the clip and shows the off sprite; the next press
				// restores Menubackground, plays it and shows the on sprite.
				if(soundStopped == false)
				{
					audio.clip = null;
					soundStopped  = true;
					soundButton.GetComponent<SpriteRenderer>().sprite=soundButtonSprite2;
				}
				
				else
				{
					audio.clip=Menubackground;
					audio.Play();
					soundStopped  = false;
					soundButton.GetComponent<SpriteRenderer>().sprite=soundButtonSprite1;
				}
			}
		}
		
		
		
 
 		// A second ray from the same mouse position handles the rating panel: like opens the store
 		// page for the package on Android, and dontLike only closes the panel.
 		Ray ray1 = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Physics.Raycast(ray1 , out hit))
		{
			if(Input.GetMouseButtonDown (0) )
			{
				if(hit.collider.gameObject == rateus)
				{
					audio.PlayOneShot(sound_touch);
					rateDailog.SetActive(true);
					disableButtons = true;
					
				}	
				
				if(hit.collider.gameObject == like)
				{
					Debug.Log("I like it");
					audio.PlayOneShot(sound_touch);
					if(Application.platform == RuntimePlatform.Android)
					{
						Application.OpenURL("market://details?id="+ AdNetworkID_Android.PACKAGE_NAME);
					}
					disableButtons = false;
					rateDailog.SetActive(false);
					
				}
				
				
				if(hit.collider.gameObject == dontLike)
				{
					
					audio.PlayOneShot(sound_touch);
					Debug.Log("I dont like it");
					rateDailog.SetActive(false);
					disableButtons = false;
				}
			}
		}
		
		
		// Escape on Android shows an interstitial ad, then the native exit dialog created in
		// Start.
		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			if(Application.platform == RuntimePlatform.Android )
			{
				AdMob.showInterstitial();
				exitClassObject.Call("ShowExitDialog");//Open Exit Dialogue
			}
		}
	}
	
	void  OnGUI  (){
		
		
		
		// The dialog is drawn only while it is shown, with GUI input enabled for its controls.
		if ( rateusDialog != null && rateusDialog.isShown )
		{
			GUI.enabled = false;
		}
		
		
		if ( rateusDialog != null && rateusDialog.isShown )
		{
			GUI.enabled = true;
			rateusDialog.OnGUI();
		}
		
		
	
	}
	
	
	void Play_ButtonClickSound()
	{
		
		audio.PlayOneShot(sound_touch); 
		
	}
	/// <summary>
	/// Both handlers hide the dialog, clear disableButtons and reactivate the play, feedback, more
	/// and rate buttons; Sure also opens the store page.
	/// </summary>
	private void RateUs_Button_Sure_OnClick()
	{
		rateusDialog.Hide();
		Play_ButtonClickSound();
		disableButtons = false;
		Application.OpenURL("market://details?id="+ AdNetworkID_Android.PACKAGE_NAME);
			PlayButton.SetActive(true);
			FeedbackButton.SetActive (true);
			MoreButton.SetActive(true);
			rateus.SetActive(true);
			
	}
	
	private void RateUs_Button_Later_OnClick()
	{
		PlayButton.SetActive(true);
		FeedbackButton.SetActive (true);
		MoreButton.SetActive(true);
		rateus.SetActive(true);
		rateusDialog.Hide();
		audio.PlayOneShot(sound_touch);
		disableButtons = false;
		
		
	}
}
