/*
 * Runs the level-select screen: reads the unlocked level count from PlayerPrefs, shows lock
 * overlays for the rest, and turns clicks into scene loads or panel changes. On each click, Update
 * casts a ray from the mouse and compares the hit object with each button. Picture clicks go to
 * CheckLevelLocked, which either loads that level's scene or opens the locked dialog. The
 * IsShowLevelLockDialogue flag blocks picture clicks until the dialog's back button clears it.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectionSceneScript : MonoBehaviour {

	public AudioClip sound_touch;
	RaycastHit hit;
	public GameObject[] LevelPictures;
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	public GameObject Backbutton;
	public GameObject loading;
	int unlockedLevels;
	int selectedLevel;
	
	bool IsShowLevelLockDialogue;
	GameObject CareerMode;
	public GameObject BackToModeSelection;
	public GameObject CareerModeButton;
	public GameObject Modes;
	public GameObject FreeMode;
	public GameObject dialougeBack;
	int totalLevels=20;
	// Use this for initialization
	void Start () 
	{


		if(Application.platform == RuntimePlatform.Android)
		{
			LeadBoltWrapper.LoadAlert();
		}

			// A missing or zero count is raised to 1, so the first level starts open.
			if(PlayerPrefs.GetInt("levels",0)==0)
			{
				PlayerPrefs.SetInt("levels",1);
			}		
			
			unlockedLevels = PlayerPrefs.GetInt("levels");
			Debug.Log(unlockedLevels);
			// For example, with levels at 3, Locks[3] onward are shown and pictures 0 to 2 stay
			// playable.
			LevelLockDisplay(unlockedLevels);
			CareerMode = GameObject.Find("CareerMode");
	}

	// Update is called once per frame
	void Update () 
	{

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		if (Input.GetMouseButtonDown (0))//Touch Detection
		{
			if(Physics.Raycast(ray , out hit))//Check if it hits any objects
			{
				//If it hits anything check which object was hit and take action correspondingly
				for(int i=0;i<LevelPictures.Length;i++)//Detect LevelSelection
				{
					// The loop index i is the level index passed on.
					if(hit.collider.gameObject == LevelPictures[i].gameObject && IsShowLevelLockDialogue == false)	
					{
						CheckLevelLocked(i);
					}
				}

				if(hit.collider.gameObject == Backbutton)
				{
					
					audio.PlayOneShot(sound_touch);
					Application.LoadLevel(1);
				}
				
				if(hit.collider.gameObject == BackToModeSelection)
				{
					audio.PlayOneShot(sound_touch);
					Application.LoadLevel(1);	
				}	
				if(hit.collider.gameObject == dialougeBack)
				{
					audio.PlayOneShot(sound_touch);
					CareerMode.SetActive(true);
					levelLockedDialogue.SetActive(false);
					IsShowLevelLockDialogue=false;
				}
				
				if(hit.collider.gameObject == CareerModeButton)
				{
					audio.PlayOneShot(sound_touch);
					Modes.SetActive(false);
					CareerMode.SetActive(true);
				}
				
					
				if(hit.collider.gameObject == FreeMode)
				{
					audio.PlayOneShot(sound_touch);
					Application.LoadLevel("FreeMode");	
				}	
			}
		}
	 
	}
	
	public void sound_click()
	{
		audio.PlayOneShot(sound_touch);
	}
	
	public void CheckLevelLocked(int temp)
	{
		
		Debug.Log(unlockedLevels);
		
		audio.PlayOneShot(sound_touch);
		// The index is zero-based while the count is one-based, so index 2 is playable only when
		// levels is at least 3.
		if(temp<unlockedLevels)
		{
			// The choice is logged to an analytics service only on an Android device, not in the
			// editor.
			if(Application.platform == RuntimePlatform.Android && !Application.isEditor)
			{
				FlurryAgent.Instance.logEvent("selectedLevel"+temp);
				
			}
			
			// The scene index is the picture index plus 4, so picture 0 loads scene 4; the same
			// value is saved under level.
			PlayerPrefs.SetInt("level",temp+4);
			PlayerPrefs.Save();
			loading.SetActive(true);
			Application.LoadLevel(temp+4);
			}
			else
			{
			Debug.Log(temp);
			levelLockedDialogue.SetActive(true);
			IsShowLevelLockDialogue=true;
			levelLockedDialogue.SetActive(true);
		}
	}
	
	public void LevelLockDisplay(int temp)
	{
		for(int i=temp;i<Locks.Length;i++)
		{
			Locks[i].SetActive(true);
		}
	}
	
	 /// <summary>
	 /// When started as a coroutine, this loads scene 0 after half a second.
	 /// </summary>
	 IEnumerator WaitForLevel(){
		 yield return new WaitForSeconds(0.5f);
		 Application.LoadLevel(0);
	
	}
}
