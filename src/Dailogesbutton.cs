using UnityEngine;

/// <summary>
/// A dialog button: raises Touch_down_click when a tap goes down on its own collider.
/// </summary>
public class Dailogesbutton : MonoBehaviour {

	public delegate void OnClickEvent();
	public event OnClickEvent Touch_down_click;

	void Update () {
		if(Input.GetMouseButtonDown(0) && Mybutton.HitChecker(gameObject) && Touch_down_click != null)
		{
			Touch_down_click();
		}
	}
}
