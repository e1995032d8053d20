/*
 * A far parallax layer that, while unpaused, moves by the bird's x velocity divided by 1500. Once
 * far off-screen left, it sends SetMountains(1) to _gameSetup and destroys itself.
 */
using UnityEngine;

public class mountains : MonoBehaviour {
	private float speedReduction;
	private float sizeX;
	
	public mountains () {
		speedReduction=1500;
	}
	
	void Start () {
		sizeX=GetComponent<Renderer>().bounds.size.x;
	}

	void Update () {
		if(GameObject.Find("pause").transform.position.x==-100){
		Vector3 position=transform.position;
		// For example, a bird velocity of 15 moves the layer 0.01 units each frame.
		position.x=transform.position.x+GameObject.Find("bird").GetComponent<Rigidbody2D>().velocity.x/speedReduction;
		transform.position=position;}
		
		if(transform.position.x<Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width*4,0,0)).x){ 
		GameObject.Find("_gameSetup").SendMessage("SetMountains",1);
		Destroy(gameObject);
		}
	}
}
