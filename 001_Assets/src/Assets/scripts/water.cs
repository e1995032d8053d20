/*
 * Bobs a water strip up or down by 0.1 units on a sine wave and destroys it once it falls far
 * enough behind the camera. Only the water1 clone reports to _gameSetup through SetWater.
 */
using UnityEngine;

public class water : MonoBehaviour {

	Vector3 pos1;
	Vector3 pos2;
 
	float fraction;
	float speed;
	
	float sizeX;
	
	public void Start () {
		sizeX = GetComponent<Renderer>().bounds.size.x;
		
		pos1 = transform.position;
		pos2 = transform.position;
		
		// Clone names choose the speed and direction. Any other name keeps speed 0 and pos2 equal
		// to pos1, so the object stays still.
		if(name == "water1(Clone)"){
			speed = 2;
			pos2.y = transform.position.y - 0.1f;
		}else if(name == "water2(Clone)"){
			speed = 2.5f;
			pos2.y = transform.position.y - 0.1f;
		}else if(name == "water3(Clone)"){
			speed = 2;
			pos2.y = transform.position.y + 0.1f;
		}
	}
	
	public void Update () {
		// Maps the sine from -1..1 to 0..1. At speed 2 a full up-and-down cycle takes pi seconds.
		fraction = (Mathf.Sin(Time.time * speed) + 1.0f) / 2.0f;
		transform.position = Vector3.Lerp (pos1, pos2, fraction);
		
		// The lerp pins x at the spawn position, so this fires once the camera has moved until
		// that x lies four screen widths left of the view.
		if(transform.position.x < Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width * 4, 0, 0)).x){
			if(name == "water1(Clone)"){
				GameObject.Find ("_gameSetup").SendMessage ("SetWater", 1);
			}
			
			Destroy (gameObject);
		}
	}
}
