/*
 * Escape toggles a pause flag. Pausing sets timeScale to 0 and pauses the "bg" music, and OnGUI
 * draws resume and home buttons while paused. This object's x doubles as a shared pause signal: it
 * tracks the camera while paused and sits at -100 otherwise, which board and mountains read.
 * Resuming only clears the flag, and the next OnGUI pass restores timeScale to 1.
 */
using UnityEngine;
using System.Collections;

public class pause : MonoBehaviour {
	public bird bird;
	public Texture homeButton;
	public Rect homeButtonPos;
	public Texture resumeButton;
	public Rect resumeButtonPos;
	public bool isPaused=false;
	public GUISkin skin;
public AudioClip buttonSound;
	
	void Start () {
		// The home button sits slightly past the left edge, with its top half a screen width below
		// mid-height.
		homeButtonPos=new Rect(-Screen.width/24,Screen.height/2+Screen.width/8*4,Screen.width/4,Screen.width/8);
		resumeButtonPos=new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.width/8,Screen.width/4,Screen.width/4);
	}

	void Update () {
		// Pausing is refused once the game is over.
		if(Input.GetKeyDown(KeyCode.Escape) && !bird.gameOver && !isPaused) {
			isPaused=true;
			Time.timeScale=0;
			GameObject.Find("bg").GetComponent<AudioSource>().Pause();
		}
		else if(isPaused && Input.GetKeyDown(KeyCode.Escape)) {
			isPaused=false;
			GameObject.Find("bg").GetComponent<AudioSource>().UnPause();
		}
	}
	
	void OnGUI() {
		GUI.skin=skin;
		
		Vector3 position;
		
		if(isPaused) {
			position=transform.position;
			position.x=Camera.main.transform.position.x;
			transform.position=position;
			
			if(GUI.Button(resumeButtonPos,resumeButton)){
				GetComponent<AudioSource>().clip=buttonSound;
				GetComponent<AudioSource>().Play();
				isPaused=false;
				GameObject.Find("bg").GetComponent<AudioSource>().UnPause();
			}
		
			if(GUI.Button(homeButtonPos,homeButton)){
				// Clearing the flag first lets OnGUI restore timeScale to 1; otherwise the scaled
				// WaitForSeconds below would never finish.
				isPaused=false;
				GetComponent<AudioSource>().clip=buttonSound;
				GetComponent<AudioSource>().Play();
				// The scene loads only after the button sound has played for the clip's length.
				StartCoroutine(LoadLevelAfter("menu",GetComponent<AudioSource>().clip.length));
			}
		}
		
		else {
			position=transform.position;
			position.x=-100;
			transform.position=position;
			Time.timeScale=1;
		}
	}
	
	IEnumerator LoadLevelAfter (string level, float time) {
   	 yield return new WaitForSeconds (time);
    	Application.LoadLevel(level);
	}
}
