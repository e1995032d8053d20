/*
 * Seeks this object's AudioSource to a saved playback position plus the time elapsed since a saved
 * start time, both read from PlayerPrefs.
 */
using UnityEngine;

public class bgMusic : MonoBehaviour {
	public float soundTime;
	public float interval;
	
	void Start () {
	
		interval=Time.time-PlayerPrefs.GetFloat("startTime");
		
		if(interval<=0) return;
		
		soundTime=(PlayerPrefs.GetFloat("soundTime")+interval);
		
		
		GetComponent<AudioSource>().time=soundTime;
		
	}

	void Update () {

	}
}
