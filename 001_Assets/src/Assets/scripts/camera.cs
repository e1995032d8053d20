/*
 * The camera follows the bird horizontally only in slingshot states 2 and 4. It follows vertically
 * once the bird rises above 4 units, and its x is clamped so it never goes below 0.
 */
using UnityEngine;

public class camera : MonoBehaviour {
	public Transform bird;
	public slingshot slingshot;
	private float offsetX;
	private float offsetY=4;
	private float screenWidthX;
	
	void Start () {
		screenWidthX=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;
		// This is negative, so the camera sits right of the bird. For example, an edge x of 10
		// gives an offset of -4, putting the camera 4 units ahead.
		offsetX=-screenWidthX/2.5f;
	}

	void Update () {
		Vector3 position;
		
		if(this.slingshot.state==2 || this.slingshot.state==4) {
			position=transform.position;
			position.x=bird.transform.position.x-offsetX;
			transform.position=position;
		}
		
		position=transform.position;
		if(bird.transform.position.y>offsetY) position.y=bird.transform.position.y-offsetY;
		else position.y=0;
		transform.position=position;
		
		// The clamp runs after following, so the camera never shows space left of x=0.
		if(this.transform.position.x<=0) {
			position=transform.position;
			position.x=0;
			transform.position=position;
		}
	}
}
