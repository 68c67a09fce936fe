/*
 * Handles the drop-off of a fare. While the car reads under 5 in CurrentSpeed, a ray cast 15 units
 * out of its left side looks for an object named like an entry of Endingpoints, and a match
 * freezes the car and turns the camera pivot. OnGUI latches that detection into startime, and
 * Update then plays a one-second walk-out before paying the fare into PlayerPrefs. Detection on
 * the same object reports each pickup through setarrayvalue and setbzy, so its Passengers array
 * and Endingpoints here are matched by index.
 */
using UnityEngine;

public class Destination : MonoBehaviour {
	public bool startDetection=false;
	public float start;
	Texture2D loading1;
	Texture2D loading2;
	Rect rect1;
	public bool hired=false;
	GameObject car;
	public GameObject MoneyIndication;
	public GameObject rentmoney;
	GameObject passenger;
	int money;
	int gameover;
	GameObject passemger;
	public int previous;
	/// <summary>
	/// True from a pickup reported by Detection until the drop-off completes; while set,
	/// Endingpoints[previous] is reactivated every frame.
	/// </summary>
	bool bzy;
	public GameObject[] Endingpoints;
	public int totalpassengers;
	int layerMask = 8; 
	float speed = 2.5f; 
	float timer = 1.0f; 
	float total;
	public bool timerFlag = false;
	int temp ;
	/// <summary>
	/// Set by OnGUI and cleared only when the timer expires, so the walk-out finishes even after
	/// startDetection drops.
	/// </summary>
	bool startime= false;

	GameObject cam;
	int RemainingCustomer;
	public Camera outsideCamera;
	public Camera insidecamera;
	public GameObject MainPivot;

	private bool inercamflag = false;
	void Start()
	{
		cam = GameObject.Find("Main Camera");
		StartPosition = transform.position;
		// The array must be sized to the child count before GetTheCarPassengers fills it by index.
		PInsideTheCar = new GameObject[PassengersInsideTheCar.transform.childCount];
		GetTheCarPassengers ();
		
		passemger = GameObject.Find ("passengerEnd");
		startDetection=false;
		start = Time.time;
		loading1 = (Texture2D) Resources.Load("GamePlay/loading1",typeof(Texture2D));
		loading2 = (Texture2D) Resources.Load("GamePlay/loading2",typeof(Texture2D));
		rect1 = new Rect(Screen.width/2 - Utils.getX(116)/2,Utils.getY(140), Utils.getX(116),Utils.getY(20));

		// "passengers" holds the fares left in the level and drops by one per drop-off;
		// "RemainingCustomer" counts drop-offs up from zero.
		PlayerPrefs.SetInt ("passengers", totalpassengers);
		PlayerPrefs.SetInt ("RemainingCustomer",0);
		
		PlayerPrefs.Save ();
		car = GameObject.Find (PlayerPrefs.GetString("selected_car"));
		
		hired = false;
	}
	public GameObject PassengersInsideTheCar;
	public GameObject[] PInsideTheCar;

	void GetTheCarPassengers()
	{
		for (int i=0; i<PassengersInsideTheCar.transform.childCount; i++) {
			PInsideTheCar[i] = PassengersInsideTheCar.transform.GetChild (i).gameObject;
		}
	}

	public string CurrentTag;
	RaycastHit hit;
	RaycastHit hit2;
	// Update is called once per frame
	void Update () {

		Vector3 Direction = transform.TransformDirection (-Vector3.right);


	// CurrentSpeed is the last operand, so it runs, and refreshes StartPosition, only on frames
	// where the ray hits within 15 units and the game is not paused.
	if (Physics.Raycast (transform.position, Direction, out hit2, 15)&&GamePlayScript.isGamePaused==false&&CurrentSpeed()<5) {

			for(int i=0;i<Endingpoints.Length;i++)
			{
				// Matching is by name, and temp records which ending point was reached; a hit on
				// any other object leaves startDetection as it was.
				if(hit2.collider.transform.name==Endingpoints[i].gameObject.name)
				{
					startDetection=true;
					CurrentTag = hit2.collider.transform.tag;
					RotateTheCamera ();
					SetKinmatic = true;
					temp = i;
				}
			}
		
		}
	    else if (hit.collider == null && startDetection==false)
		{
			start=Time.time;
			startDetection=false;
		}
		else
		{
			start=Time.time;
			startDetection=false;
		}

		if (bzy) {
			Endingpoints[previous].SetActive(true);
		}
		if (startime&&GamePlayScript.isGamePaused==false) 
				{
			GetComponent("Detection").SendMessage("set",false);
					// Mode 2 walks passengers out at animation speed 3.8 instead of 1.5, holds
					// other objects through StopGameObjects, and pays 15 rupees instead of 10.
					if(PlayerPrefs.GetInt("Mode")==2)
						{			
							if(timer>0)
							{
							timer = timer-Time.deltaTime;
						
							// The four figures of the carried fare's point are switched on, while
							// the figures under Endingpoints[temp], the point hit, are animated
							// and moved 2.5 units per second along their forward axis.
							Endingpoints[previous].transform.GetChild(0).gameObject.SetActive(true);
							Endingpoints[previous].transform.GetChild(1).gameObject.SetActive(true);
							Endingpoints[previous].transform.GetChild(2).gameObject.SetActive(true);
							Endingpoints[previous].transform.GetChild(3).gameObject.SetActive(true);
							Endingpoints[temp].transform.GetChild(0).animation.Play();
							
							Endingpoints[temp].transform.GetChild(0).animation["walking animation"].speed=3.8f;
							Endingpoints[temp].transform.GetChild(0).transform.Translate (0,0,2.5f*Time.deltaTime);
							Endingpoints[temp].transform.GetChild(1).animation.Play();
							Endingpoints[temp].transform.GetChild(1).animation["walking animation"].speed=3.8f;
							Endingpoints[temp].transform.GetChild(1).transform.Translate (0,0,2.5f*Time.deltaTime);
							Endingpoints[temp].transform.GetChild(2).animation.Play();
							Endingpoints[temp].transform.GetChild(2).animation["walking animation"].speed=3.8f;
							Endingpoints[temp].transform.GetChild(2).transform.Translate (0,0,2.5f*Time.deltaTime);
							Endingpoints[temp].transform.GetChild(3).animation.Play();
							Endingpoints[temp].transform.GetChild(3).animation["walking animation"].speed=3.8f;
							Endingpoints[temp].transform.GetChild(3).transform.Translate (0,0,2.5f*Time.deltaTime);
								cam.GetComponent<GamePlayScript>().StopGameObjects(true);
						}
							else
							{


							cam.GetComponent<GamePlayScript>().StopGameObjects(false);
							ResetTheCamera ();
							// Seated figures whose tag matches the hit ending point are hidden and
							// the car is unfrozen before the payout.
							DeActivateThePassenger();
							SetKinmatic = false;
								Debug.Log ("rupees");
								startime=false;
							
							timer = 1.0f;
							MoneyIndication.SetActive(true);
							startDetection = false;
							rect1.width = Utils.getX(116);
							//----------------------Incrementing money----------
						
							if(PlayerPrefs.GetInt("rupees")==0)
							{
								PlayerPrefs.SetInt("rupees", (PlayerPrefs.GetInt("rupees")+15));
								PlayerPrefs.Save();
							}
							else
							{
								PlayerPrefs.SetInt("rupees",(PlayerPrefs.GetInt("rupees")+15));
								PlayerPrefs.Save();
							}

							// Reaching exactly 0 fares left unlocks the free-passenger mode and
							// sends SetGameOverWithCrash with 1 to the GamePlay object.
							PlayerPrefs.SetInt("passengers", (PlayerPrefs.GetInt("passengers")-1));
							PlayerPrefs.Save();
							
							
							Debug.Log(PlayerPrefs.GetInt("passengers"));


							PlayerPrefs.SetInt("RemainingCustomer", (PlayerPrefs.GetInt("RemainingCustomer")+1));
						if(PlayerPrefs.GetInt("passengers")==0){
								PlayerPrefs.SetString("UnlockFreePassengerMode","yes");
							GameObject.FindGameObjectWithTag("GamePlay").GetComponent("GamePlayScript").SendMessage("SetGameOverWithCrash",1);
							}
						// Clearing bzy before hiding the point stops the reactivation at the top
						// of Update until the next pickup.
						bzy=false;
						Endingpoints[previous].SetActive(false);
						
						}
			}
				
		 
		else{

		// In other modes the animation is slower and StopGameObjects is not called, and the pivot
		// is reset on every countdown frame, which undoes the turn made on detection.
		if(timer>0)
				{
				timer = timer-Time.deltaTime;
					Debug.Log("2nd");
					Endingpoints[previous].transform.GetChild(0).gameObject.SetActive(true);
					Endingpoints[previous].transform.GetChild(1).gameObject.SetActive(true);
					Endingpoints[previous].transform.GetChild (2).gameObject.SetActive (true);
					Endingpoints[previous].transform.GetChild (3).gameObject.SetActive (true);

				Debug.Log ("Passengers activated");
					Endingpoints[temp].transform.GetChild(0).animation.Play();
					
					Endingpoints[temp].transform.GetChild(0).animation["walking animation"].speed=1.5f;
					Endingpoints[temp].transform.GetChild(0).transform.Translate (0,0,2.5f*Time.deltaTime);
					Endingpoints[temp].transform.GetChild(1).animation.Play();
					Endingpoints[temp].transform.GetChild(1).animation["walking animation"].speed=1.5f;
					Endingpoints[temp].transform.GetChild(1).transform.Translate (0,0,2.5f*Time.deltaTime);
					Endingpoints[temp].transform.GetChild(2).animation.Play();
					Endingpoints[temp].transform.GetChild(2).animation["walking animation"].speed=1.5f;
					Endingpoints[temp].transform.GetChild(2).transform.Translate (0,0,2.5f*Time.deltaTime);
					Endingpoints[temp].transform.GetChild(3).animation.Play();
					Endingpoints[temp].transform.GetChild(3).animation["walking animation"].speed=1.5f;
					Endingpoints[temp].transform.GetChild(3).transform.Translate (0,0,2.5f*Time.deltaTime);

					ResetTheCamera ();
					}
			else
				{
					startime=false;
					MoneyIndication.SetActive(true);
					timer = 1.0f;
					startDetection = false;
					rect1.width = Utils.getX(116);
					//----------------------Incrementing money----------
					
					if(PlayerPrefs.GetInt("rupees")==0)
					{
						// Ten rupees per fare here; for example, a stored 40 becomes 50.
						PlayerPrefs.SetInt("rupees", (PlayerPrefs.GetInt("rupees")+10));
						PlayerPrefs.Save();
						
					}
					else
					{
						PlayerPrefs.SetInt("rupees",(PlayerPrefs.GetInt("rupees")+10));
						PlayerPrefs.Save();
					}
					PlayerPrefs.SetInt("passengers", (PlayerPrefs.GetInt("passengers")-1));

					ResetTheCamera ();

					GetComponent("Detection").SendMessage("set",false);
					PlayerPrefs.Save();
					DeActivateThePassenger();
					SetKinmatic = false;
					
					PlayerPrefs.SetInt("RemainingCustomer", (PlayerPrefs.GetInt("RemainingCustomer")+1));
					
					if(PlayerPrefs.GetInt("passengers")==0)
					{

						// With 0 fares left, the ten-passenger mode is unlocked unless MaxEarning
						// is 2.
						if(PlayerPrefs.GetInt("MaxEarning")!=2)
						{
							PlayerPrefs.SetString("UnlockTenPassengerMode","yes");
						}

						GameObject.FindGameObjectWithTag("GamePlay").GetComponent("GamePlayScript").SendMessage("SetGameOverWithCrash",1);

					}
					
					bzy=false;
					Endingpoints[previous].SetActive(false);
					
				}
		
			}
		
		}
	}
	
	/// <summary>
	/// Called by Detection through SendMessage; val is an index into Endingpoints, so that array
	/// must be at least as long as Detection's Passengers.
	/// </summary>
	public void setarrayvalue(int val)
	{
		previous = val;
	}
	
	public void setbzy(bool set)
	{
		bzy = set;
	}
	
	/// <summary>
	/// Hides every seated figure whose tag equals CurrentTag; Detection's ActivateThePassenger
	/// shows them by the same rule.
	/// </summary>
	private void DeActivateThePassenger()
	{

			foreach (GameObject SitingPassengers in PInsideTheCar) {
				if(SitingPassengers.CompareTag(CurrentTag))
				{
				SitingPassengers.SetActive (false);
				}
			
			}
	}
	Vector3 StartPosition;
	
	public bool SetKinmatic
	{
		get
		{
			return (rigidbody.isKinematic);
		}
		set
		{
			rigidbody.isKinematic = value;
		}
	}
	
	/// <summary>
	/// Distance since the last call, divided by this frame's deltaTime, times 3.6, truncated: 0.05
	/// units in a 0.02 s frame gives 2.5, and times 3.6 that is 9.
	/// </summary>
	int CurrentSpeed()
	{
		Vector3 NewPosition = transform.position;
		float Speed = (NewPosition - StartPosition).magnitude / Time.deltaTime * 3.6f;
		StartPosition = transform.position;
		return (int)(Speed);
	}
	
	
	/// <summary>
	/// Turns the camera pivot 90 degrees left about its local Y; ResetTheCamera sets it back.
	/// </summary>
	void RotateTheCamera()
	{
		MainPivot.transform.localRotation = Quaternion.Euler (0,-90,0);
	}
	
	void ResetTheCamera()
	{
		MainPivot.transform.localRotation = Quaternion.Euler (0,-1*2.934833E-06f,0);
	}
	
	void OnGUI ()
	{
		if (startDetection) {
			startime=true;
		}
	}

}
