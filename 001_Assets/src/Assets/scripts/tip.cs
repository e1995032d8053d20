/*
 * Shows a one-time drag hint for the slingshot. Update moves it to x = -100 once the arrow is
 * pressed, and OnGUI draws and fades it only while x is 0, destroying it when the slingshot state
 * moves on.
 */
using UnityEngine;

public class tip : MonoBehaviour {
	public bird bird;
	
	float opacity = 100;
	float textOpacity = 255;
	
	public Rect tipPos;
	public GUISkin skin;
	
	public void Start () {
		// Restores opaque text on the shared skin, since the fade below lowers its alpha.
		skin.label.normal.textColor = new Color(1,1,1,1);
		tipPos = new Rect(0, Screen.height / 2 - Screen.height / 16, Screen.width, Screen.height / 8);
	}
	
	public void Update () {
		if(bird.slingshot.arrowPressed){
			transform.position = new Vector3(-100, transform.position.y, transform.position.z);
		}
	}
	
	public void OnGUI () {
		GUI.skin = skin;
		if(transform.position.x == 0){
			skin.label.fontSize = Screen.width / 15;
			GUI.Label (tipPos, "Touch, drag, then release\nto fly to next pole");
			
			// In state 1 the sprite and text fade from 100/255 alpha at 100 units per second, and
			// the object is destroyed once opacity reaches 0. State 2 removes it at once.
			if(bird.slingshot.state == 1){
				GetComponent<SpriteRenderer>().color = new Color(1,1,1,opacity / 255);
				opacity = opacity - Time.deltaTime * 100;
				skin.label.normal.textColor = new Color(1,1,1,opacity / 255);
				textOpacity = textOpacity - Time.deltaTime * 255;
				if(opacity <= 0){
					Destroy (gameObject);
				}
			}else if(bird.slingshot.state == 2){
				Destroy (gameObject);
			}
		}
	}
}
