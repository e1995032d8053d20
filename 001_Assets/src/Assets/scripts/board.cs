/*
 * A parallax layer that starts aligned to the screen's left edge and, while the game is unpaused,
 * drifts by the bird's horizontal velocity divided by 1000. It destroys itself once far off-screen
 * to the left.
 */
using UnityEngine;

public class board : MonoBehaviour {
	private float speedReduction;
	private float sizeX;
	
	public board () {
		speedReduction=1000;
	}
	
	void Start () {
		sizeX=GetComponent<Renderer>().bounds.size.x;
		
		Vector3 position=transform.position;
		// The world x of the screen's left edge plus half the sprite's width.
		position.x=Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x+sizeX/2;
		transform.position=position;
		
		
	}

	void Update () {
		// The pause object's x is -100 only while unpaused, so this check freezes drift during a
		// pause.
		if(GameObject.Find("pause").transform.position.x==-100){
		Vector3 position=transform.position;
		position.x=transform.position.x+GameObject.Find("bird").GetComponent<Rigidbody2D>().velocity.x/speedReduction;
		transform.position=position;}
		
		if(transform.position.x<Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width*4,0,0)).x) Destroy(gameObject);
	}
}
