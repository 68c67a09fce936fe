using UnityEngine;

/// <summary>
/// Steering of the car; GamePlayScript sets stopsteer on pause, resume and at the end of the level.
/// </summary>
public class Rotation : MonoBehaviour {

	public bool stopsteer;
}
