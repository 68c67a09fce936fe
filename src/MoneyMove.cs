/*
 * Lets callers hide this object or play its cash sound once.
 */
using UnityEngine;

public class MoneyMove : MonoBehaviour {

	public AudioClip cashsound;
	void Start () {
	}
	
	void Update () {
	}
	
	public void Remove()
	{
		gameObject.SetActive(false);
	}
	
	public void Soundplay()
	{
		audio.PlayOneShot(cashsound);
		
	}
}
