/*
 * Casts a ray straight down from this object, and while it lands on the target's collider,
 * switches to the side camera and walks the Passengers object forward at 0.2 units per second for
 * up to 8 seconds. Once the walking animation is no longer playing, Passengers is hidden and the
 * main camera restored.
 */
using UnityEngine;

public class Detectioncustom : MonoBehaviour {
	RaycastHit hit;
	public GameObject target;
	public Camera maincam;
	public Camera sidecam;
	public GameObject Passengers;
	
	private float time = 8.0f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Physics.Raycast(transform.position,-transform.up,out hit))
		{
			if(hit.collider==target.collider)
			{
				maincam.enabled = false;
				sidecam.enabled = true;
				if(time>0)
				{
					time -= Time.deltaTime;
					Passengers.transform.animation.Play();
					Passengers.transform.animation["walking animation"].speed=3.8f;
					Passengers.transform.Translate (0,0,0.2f*Time.deltaTime);
					
				}
				
				// After the 8 seconds Play is no longer called, so this check ends the scene once
				// the last clip finishes.
				if(!Passengers.transform.animation.IsPlaying("walking animation"))
				{

					Passengers.SetActive(false);
					maincam.enabled = true;
					sidecam.enabled = false;
				}
			}
			else{
				maincam.enabled = true;
				sidecam.enabled = false;
			}
			
		}
	}
}
