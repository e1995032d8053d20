/*
 * Spins this object about z at 20 degrees per second of scaled time.
 */
using UnityEngine;

public class mill : MonoBehaviour {
	
	void Start () {
	}

	void Update () {
		transform.Rotate(new Vector3(0,0,Time.deltaTime*20));
	}
}
