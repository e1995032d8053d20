/*
 * Clouds drift left at deltaTime/6 units per frame. Once far off-screen left, each one sends
 * SetClouds(1) to _gameSetup and destroys itself.
 */
using UnityEngine;

public class clouds : MonoBehaviour {
	private float speedReduction;
	private float sizeX;
	
	public clouds () {
		speedReduction=6;
	}
	
	void Start () {
		sizeX=GetComponent<Renderer>().bounds.size.x;
	}

	void Update () {
		Vector3 position=transform.position;
		// Drift is about 0.17 units per second and stops when timeScale is 0.
		position.x=transform.position.x-Time.deltaTime/speedReduction;
		transform.position=position;
		
		if(transform.position.x<Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width*4,0,0)).x){ 
		GameObject.Find("_gameSetup").SendMessage("SetClouds",1);
		Destroy(gameObject);
		}
	}
}
