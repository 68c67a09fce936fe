/*
 * Handles the pickup of a fare. While the car reads under 10, a ray cast 35 units out of its left
 * side looks for an object named like an entry of Passengers; a match freezes the car, shows the
 * group's first figure and plays the taxi sound. OnGUI latches that into starttime, and Update
 * walks the group's four figures toward the car until the timer ends. At the end, matching seated
 * figures appear inside the car, the group is hidden, the car is released, and Destination is
 * handed the group's index and told a fare is aboard.
 */
using UnityEngine;
using System.Collections;

public class Detection : MonoBehaviour {
	public bool displaybar = true;

	public AudioClip taxi_sound;

	public bool startDetection = false;
	public float start;
	Texture2D loading1;
	Texture2D loading2;
	Rect rect1;
	public GameObject[] Passengers;
	int layerMask = 8; 
	public int timelimit;
	/// <summary>
	/// Length of the walk-in: 2 s for the first pickup, then reset to 1 s after each one.
	/// </summary>
	float time = 2.0f;
	public bool IsSeated = false;
	public int temp;
	public Camera InnerCamera;
	public Camera Outercamera;
	private bool gamepause = true;
	bool insidecheck = false;
	GameObject body;
	GameObject person;
	Vector3 current;
	bool starttime=false;
	GameObject cam;
	Vector3 cuurentpo;

    public GameObject MainPivot;
    Quaternion Rotation;

    public GameObject PassengersInsideTheCar;
    public GameObject[] PInsideTheCar;
    public string CurrentTag;
   
   void Start()
	{
       Rotation = MainPivot.transform.rotation;
		PInsideTheCar = new GameObject[PassengersInsideTheCar.transform.childCount];
		GetTheCarPassengers ();
		StartPosition = transform.position;
		startDetection=false;
		start = Time.time;
		loading1 = (Texture2D) Resources.Load("GamePlay/loading1",typeof(Texture2D));
		loading2 = (Texture2D) Resources.Load("GamePlay/loading2",typeof(Texture2D));
		rect1 = new Rect(Screen.width/2 - Utils.getX(116)/2,Utils.getY(140), Utils.getX(116),Utils.getY(20));
		cam = GameObject.Find("Main Camera");
		person = GameObject.Find ("person");
	}

    void GetTheCarPassengers()
    {
        for (int i = 0; i < PassengersInsideTheCar.transform.childCount; i++)
        {
            PInsideTheCar[i] = PassengersInsideTheCar.transform.GetChild(i).gameObject;
        }
    }


    RaycastHit hit;
    RaycastHit hit2;

    void FixedUpdate()
    {
        

    }
	void Update()
	{
		Vector3 Direction = transform.TransformDirection (-Vector3.right);
				Debug.DrawRay(transform.position, Direction, Color.red);
        // CurrentSpeed runs every frame here, so its StartPosition is always one frame old; the
        // limit of 10 is looser than Destination's 5.
        if (CurrentSpeed() < 10)
        {
            if (Physics.Raycast(transform.position, Direction, out hit, 35))
            {

                Debug.DrawRay(transform.position, Direction, Color.red);
                for (int i = 0; i < Passengers.Length; i++)
                {
                    if (hit.collider.transform.name == Passengers[i].gameObject.name)
                    {

                        temp = i;
                        Passengers[temp].transform.GetChild(0).gameObject.SetActive(true);
                        // The sound plays only on the frame detection turns on, not on each frame
                        // the group stays in the ray.
                        if (startDetection == false)
                        {
                            audio.PlayOneShot(taxi_sound);
                            startDetection = true;
                        }
                        startDetection = true;
                        CurrentTag = hit.collider.transform.tag;
                        SetKinmatic = true;
                    }
                }

            }
            else if (hit.collider == null && startDetection == false)
            {
                start = Time.time;
                startDetection = false;
            }
            else
            {
                start = Time.time;
                startDetection = false;
            }
        }


			// Runs whether or not the group is still in the ray; only the pause flag holds it.
			if(starttime&&GamePlayScript.isGamePaused==false)
				{
					if(time>0)
					{
				        time -= Time.deltaTime;
					    Passengers[temp].transform.GetChild(0).animation.Play();
					    // Each figure gets its own animation speed, but all four move 2 units per
					    // second forward.
					    Passengers[temp].transform.GetChild(0).animation["walking animation"].speed=1.6f;
						Passengers[temp].transform.GetChild(0).transform.Translate (0,0,2.0f*Time.deltaTime);

					    Passengers[temp].transform.GetChild(1).animation.Play();
					    Passengers[temp].transform.GetChild(1).animation["walking animation"].speed=1.2f;
						Passengers[temp].transform.GetChild(1).transform.Translate (0,0,2.0f*Time.deltaTime);

					    Passengers[temp].transform.GetChild(2).animation.Play();
					    Passengers[temp].transform.GetChild(2).animation["walking animation"].speed=1.8f;
						Passengers[temp].transform.GetChild(2).transform.Translate (0,0,2.0f*Time.deltaTime);

					    Passengers[temp].transform.GetChild(3).animation.Play();
					    Passengers[temp].transform.GetChild(3).animation["walking animation"].speed=1.8f;
						Passengers[temp].transform.GetChild(3).transform.Translate (0,0,2.0f*Time.deltaTime);
					}
					else
					{
						if(insidecheck)
						{
							InnerCamera.gameObject.SetActive(true);
							insidecheck=false;
						}

						time = 1.0f;
						starttime=false;
						
						startDetection = false;
						rect1.width = Utils.getX(116);
						// Destination clears IsSeated again through set on every frame of the
						// drop-off.
						IsSeated = true;
						ResetTheCamera();
						ActivateThePassenger();
						SetKinmatic = false;
						// From its next Update, Destination keeps Endingpoints[temp] active until
						// the drop-off completes.
						GetComponent("Destination").SendMessage("setarrayvalue",temp);
						GetComponent("Destination").SendMessage("setbzy",true);
						// An inactive group's colliders no longer block the ray, so the same group
						// cannot be detected again.
						Passengers[temp].SetActive(false);
					}
				}

         
    }


    /// <summary>
    /// Receiver for Destination's SendMessage of "set" with false.
    /// </summary>
    public void set(bool istart)
   
    {
        IsSeated = istart;
    }

	
    /// <summary>
    /// Shows every seated figure whose tag equals the tag of the group hit.
    /// </summary>
    private void ActivateThePassenger()
    {

        foreach (GameObject SitingPassengers in PInsideTheCar)
        {
            if (SitingPassengers.CompareTag(CurrentTag))
            {
                SitingPassengers.SetActive(true);
            }

        }
    }


    void OnGUI ()
    {
        if (startDetection) 
			{
			if(PlayerPrefs.GetInt("Mode")==1)
			{
			}
			starttime=true;
		}

    }
    /// <summary>
    /// Waits tim seconds of scaled time, then sets Time.timeScale back to 1.
    /// </summary>
    IEnumerator Waitforme(float tim)
    { yield return new WaitForSeconds(tim);
		Time.timeScale = 1;
	}
	//----------calculating the current Speed of the Car-----------

	int CurrentSpeed()
	{
		Vector3 NewPosition = transform.position;
		float Speed = (NewPosition - StartPosition).magnitude / Time.deltaTime * 3.6f;
		StartPosition = transform.position;
		return (int)(Speed);
	}
	
	void RotateTheCamera()
	{
		MainPivot.transform.localRotation = Quaternion.Euler (0,-90,0);
	}
	
	void ResetTheCamera()
	{
		MainPivot.transform.localRotation = Quaternion.Euler (0,-1*2.934833E-06f,0);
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

}
