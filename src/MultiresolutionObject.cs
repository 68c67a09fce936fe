/*
 * On start, forces landscape, then scales the object's x scale and x position by
 * (480/800)·(width/height). MultiScaleX applies the same factor to the x position of any object
 * passed to it.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {
	public float x;
	public float y;
	SpriteRenderer render;
	void Start()
	{
		Screen.orientation = ScreenOrientation.Landscape;
		render=gameObject.GetComponent<SpriteRenderer>().renderer as SpriteRenderer;
		Vector3 v=Camera.main.WorldToScreenPoint(render.transform.localScale);
		float x_current = Screen.width;
		float y_current = Screen.height;
		
		float x_scale=transform.localScale.x;
		float y_scale=transform.localScale.y;
		float x_scale_actual=x_scale*480/800*y_current/x_current;
		float x_scale_actual_multi=x_scale*480/800*x_current/y_current;
		float x_scale_actual_entire=x_scale*800/480*x_current/y_current;
		float x_scale_actual_entire_multi=x_scale*800/480*y_current/x_current;
		float y_scale_actual=y_scale*480/800*y_current/x_current;
		float y_scale_actual_multi=y_scale*480/800*x_current/y_current;
		float y_scale_actual_entire=y_scale*800/480*x_current/y_current;
		float y_scale_actual_entire_multi=y_scale*800/480*y_current/x_current;
		
		// Of the eight variants above, only the x multi factor is applied, so y scale and y
		// position stay as authored; at 1280×720 the factor is about 1.067.
		transform.localScale = new Vector3(x_scale_actual_multi,transform.localScale.y,transform.localScale.z);
			float x_new = transform.localPosition.x*480/800*x_current/y_current;	
			transform.localPosition = new Vector3(x_new,transform.localPosition.y,transform.localPosition.z);
		
	}
	
	public static void MultiScaleX(GameObject obj)
	{
		// Evaluated left to right in float, so the integer screen sizes don't truncate the ratio.
		float x_new = obj.transform.localPosition.x*480/800*Screen.width/Screen.height;
		obj.transform.localPosition = new Vector3(x_new,obj.transform.localPosition.y,obj.transform.localPosition.z);
	}
}
