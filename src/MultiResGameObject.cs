/*
 * On start, stretches the object's x scale and x position by (480/800)·(width/height); each step
 * can be switched off.
 */
using UnityEngine;

public class MultiResGameObject : MonoBehaviour {
	
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	
	// Use this for initialization
	void Start () {
		float x_current = Screen.width;
		float y_current = Screen.height;
		
		float x_scale=transform.localScale.x;
		float y_scale=transform.localScale.y;
		// For example, 1280×720 gives 0.6 × 1.778 ≈ 1.067, and 800×480 gives exactly 1;
		// y_scale_actual is computed, but only x is applied.
		float x_scale_actual=x_scale*480/800*x_current/y_current;
		float y_scale_actual=y_scale*800/480*x_current/y_current;
				
		if(MultiresScale)transform.localScale = new Vector3(x_scale_actual,transform.localScale.y,transform.localScale.z);
		
			
		if(MultiresPosition){
			float x_new = transform.localPosition.x*480/800*x_current/y_current;	
			transform.localPosition = new Vector3(x_new,transform.localPosition.y,transform.localPosition.z);
		}
	}
}
