/*
 * Gives other scripts a static click test: Start stores this instance in mybutton, and both
 * HitChecker overloads forward to it. A test is true only when the first collider hit by a ray
 * from the mouse position belongs to the given object, so a button covered by another collider
 * reports false.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour {

	RaycastHit hit;
	Ray ray;
	
	public static Mybutton mybutton;
	
	// Use this for initialization
	void Start () {
		// HitChecker depends on this assignment; calling it before any Mybutton has started finds
		// mybutton null.
		mybutton = this;
	}
	
	public static bool HitChecker(GameObject button)
	{
		return mybutton.Basichit(button);
	}
	
	public static bool HitChecker(GameObject button,Camera hcamera)
	{
		return mybutton.Basichit(button,hcamera);
	}
	
	
	public bool Basichit(GameObject button)
	{
		 ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast(ray , out hit))
			{
				if(hit.collider.gameObject == button)
				return true;
				else
				return false;
			}
		
		return false;
	}
	
	public bool Basichit(GameObject button,Camera camera)
	{
		 ray = camera.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast(ray , out hit))
			{
				if(hit.collider.gameObject == button)
				return true;
				else
				return false;
			}
		
		return false;
	}
}
