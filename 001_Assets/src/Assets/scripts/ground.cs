/*
 * Once four screen widths left of the screen origin, a ground piece sends SetGround(1) to
 * _gameSetup and destroys itself.
 */
using UnityEngine;

public class ground : MonoBehaviour {
	private float sizeX;
	
	void Start () {
		sizeX=GetComponent<Renderer>().bounds.size.x;
	}

	void Update () {
		if(transform.position.x<Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width*4,0,0)).x){ 
		GameObject.Find("_gameSetup").SendMessage("SetGround",1);
		Destroy(gameObject);
		}
	}
}
