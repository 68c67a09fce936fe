/*
 * Shows the whole seconds since the level loaded and ends the level at the 500th second by opening
 * the time-up dialog and freezing time. Left clicks are raycast from the main camera and compared
 * with the assigned button objects to pause, resume, restart, load the next level or return to
 * level selection. Pausing, time-up and SetGameOver(1) all hide the map camera, timer and pause
 * button through gui_hide and set Time.timeScale to 0; only the resume button restores them with
 * gui_show.
 */
using UnityEngine;


public class GamePlayCustom : MonoBehaviour {

	public bool gamegui=true;
	public GUIText time;
	RaycastHit hit;
	/// <summary>
	/// Truncated whole seconds, so 12.7 s since level load becomes 12.
	/// </summary>
	int CurrentTime;
	public GameObject PauseDialouge;
	public GameObject PauseButton;
	public GameObject TimesupDialouge;
	public GameObject GameoverDialouge;
	public GameObject MainMenuButton;
	public GameObject RestratButton;
	public GameObject NextButton;
	public GameObject ResumeButton;
	public GameObject DialugeButtons;
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isCrashed;
	public GameObject MapCamera;
	public GameObject TimeObject;
	public GameObject selectedCar;
	
	// Use this for initialization
		void Start () {
		GameObject[] players=GameObject.FindGameObjectsWithTag("Cars");

	}

	void Update () {

		CurrentTime = (int)Time.timeSinceLevelLoad;
		time.text = CurrentTime.ToString ();
		// Fires from 500 on, so 499.9 s reads as 499 and waits. Because timeSinceLevelLoad is
		// scaled time, freezing time holds the count at 500 and this block repeats every later
		// frame.
		if(CurrentTime>499){
			TimesupDialouge.SetActive(true);
			DialugeButtons.SetActive(true);
			// Hides the group's children at indexes 1 and 3, so their meaning depends on the
			// hierarchy order under DialugeButtons.
			DialugeButtons.transform.GetChild(1).gameObject.SetActive(false);
			DialugeButtons.transform.GetChild(3).gameObject.SetActive(false);
			gui_hide();
			Time.timeScale=0;
			
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);		
		// The ray is built every frame, but hits are tested only on the frame the left button goes
		// down.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)) {
			
			if (hit.collider.gameObject == PauseButton) {
				Debug.Log("paused");
				PauseDialouge.SetActive(true);
				DialugeButtons.SetActive(true);
				Time.timeScale=0;
				gui_hide();
				isGamePaused = true;
			}
			
			if (hit.collider.gameObject == MainMenuButton) {
				Debug.Log("paused");
				// Time.timeScale is global and survives a scene load, so it is set back to 1 first
				// or the loaded scene would start frozen.
				Time.timeScale=1;
				Application.LoadLevel("Level Selection Scene");
			}
			
			if (hit.collider.gameObject == RestratButton) {
				Debug.Log("paused");
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
			}
			if (hit.collider.gameObject == ResumeButton) {
				Debug.Log("paused");
				
				DialugeButtons.SetActive(false);
				PauseDialouge.SetActive(false);
				Time.timeScale=1;
				gui_show();
				isGamePaused = false;
			}
			
			if (hit.collider.gameObject == NextButton) {
				
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}			
		
	}
	void gui_hide(){
		MapCamera.SetActive(false);
		TimeObject.SetActive(false);
		PauseButton.SetActive(false);
	}
	void gui_show(){
		MapCamera.SetActive(true);
		TimeObject.SetActive(true);
		PauseButton.SetActive(true);
	}
	/// <summary>
	/// Only a value of 1 acts; any other value changes nothing.
	/// </summary>
	void SetGameOver(int val){
		if (val == 1)
				{
			GameoverDialouge.SetActive(true);
			DialugeButtons.SetActive(true);
			Time.timeScale=0;
			gui_hide();
			Debug.Log ("Gameover");
					isGameOver = true;
				}
	}
	


}
