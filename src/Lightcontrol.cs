/*
 * Fades the attached light up from zero by 0.001 per frame until it reaches about 0.9.
 */
using UnityEngine;

public class Lightcontrol : MonoBehaviour {
void Start () {
			transform.light.intensity=0;
	}
	
	
	void Update () {
		if(transform.light.intensity < 0.9f)
		transform.light.intensity+=0.001f;
	}
}
