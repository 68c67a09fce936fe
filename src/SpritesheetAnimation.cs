using UnityEngine;

public class SpritesheetAnimation : MonoBehaviour {

	/// <summary>
	/// Turns the animation component on or off.
	/// </summary>
	public void SetActive(bool active)
	{
		enabled = active;
	}
}
