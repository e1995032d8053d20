using UnityEngine;
using System.Collections;

/// <summary>
/// End-of-round menu drawn with immediate-mode GUI. Every OnGUI call while bird.gameOver is true
/// redraws it and advances the slide animations. The scene must hold objects named "Ads", "stars",
/// "bg" and "leaderboard": GameObject.Find returns null otherwise, and the member access that
/// follows throws.
/// </summary>
public class gameOver : MonoBehaviour {
	public bird bird;
	public share share;
	bool scoreReported;

	public Texture saveButton;
	Rect saveButtonPos;

	public Texture replayButton;
	Rect replayPos;

	public Texture homeButton;
	Rect homeButtonPos;
	float homeX;

	public Texture leaderboardButton;
	Rect leaderboardPos;
	float leaderX;

	public Texture shareButton;
	Rect shareButtonPos;
	float shareX;

	public Sprite star0;
	public Sprite star1;
	public Sprite star2;
	public Sprite star3;
	public Sprite star4;
	public Sprite star5;

	public GUISkin skin;

	public AudioClip buttonSound;
	public AudioClip saveSound;

	public void Start () {
		//Set the positions of the new GUI elements (they will appear when the end menu slides into the scene)
		saveButtonPos = new Rect (Screen.width/2-Screen.width/12, Screen.height/2.9f, Screen.width/6, Screen.width/6);
		// Screen.width is divided as an integer. At 1080 px wide the replay button is 432×216 at x
		// = 540 − 216 = 324, so it sits centred.
		replayPos = new Rect (Screen.width/2 - (Screen.width/5), Screen.height / 2, Screen.width/2.5f, Screen.width/5);
		// Home and share share a row four button-heights below mid-screen, and leaderboard sits
		// 2.5 heights below. Home starts fully off the left edge at x = −width/4 and stops at
		// homeX.
		homeButtonPos = new Rect (-Screen.width/4, Screen.height/2 + (Screen.width/8) * 4, Screen.width/4, Screen.width/8);
		homeX = -Screen.width/24;
		leaderboardPos = new Rect (-Screen.width/4, Screen.height/2 + (Screen.width/8) * 2.5f, Screen.width/4, Screen.width/8);
		// Leaderboard and share stop at the same x, centre minus half a button (1080 px: 540 − 135
		// = 405), so they line up in one column.
		leaderX = Screen.width/2 - Screen.width/8;
		shareButtonPos = new Rect (Screen.width, Screen.height/2 + (Screen.width/8) * 4, Screen.width/4, Screen.width/8);
		shareX = Screen.width/2 - Screen.width/8;
	}

	public void Update () {
		//we don't do anything here
	}

	public void OnGUI () {
		GUI.skin = skin;

		//If the bird is dead (end menu should be present)
		if (this.bird.gameOver == true) {
			//Move the ad away from the screen (we don't want them to cover the UI)
			Vector3 adPosition = GameObject.Find("Ads").transform.position;
			adPosition.x = 0;
			GameObject.Find("Ads").transform.position = adPosition;
			//Report the user's score only once (not every frame)
			if (scoreReported == false) {
				// scoreReported limits the report to one call per death, and the callback result
				// is ignored. The save button clears the flag, so a resumed run reports again when
				// it next ends.
				Social.ReportScore((long)bird.score, "LEADERBOARD_ID", (bool success) => {
				});
				scoreReported = true;
			}
			//If the user's score was the highest, report it
			if ((int)bird.score > PlayerPrefs.GetInt ("highscore"))
				PlayerPrefs.SetInt ("highscore", (int)bird.score);
			//Move the menu elements into the scene
			Vector3 position = transform.position;
			position.x = Camera.main.transform.position.x;
			transform.position = position;
			//Draw the score and highest score GUIs
			skin.label.fontSize = Screen.width/12;
			skin.label.normal.textColor = new Color(49f/255f, 154f/255f, 253f/255f);
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height/4), "YOU LOST");
			skin.label.fontSize = Screen.width/18;
			GUI.Label(new Rect(Screen.width/2 - (Screen.width/3.5f), Screen.height/7, Screen.width/4, Screen.height/8), "Score\n" + bird.score);
			// PlayerPrefs.GetInt returns 0 when "highscore" was never set, so the first positive
			// score becomes the highest.
			GUI.Label(new Rect(Screen.width/1.85f, Screen.height/7, Screen.width/4, Screen.height/8), "Highest\n" + PlayerPrefs.GetInt ("highscore"));
			//Draw the completion label and determine what final star sprite to show based on the user's score
			skin.label.fontSize = Screen.width/21;
			GUI.Label(new Rect(Screen.width/2 - (Screen.width/3.5f), Screen.height/4, Screen.width/4, Screen.height/8), "Completion\n");
			// Star tiers by score are 0–4, 5–19, 20–49, 50–99, 100–299, and 300 and up. For
			// example, a score of 20 shows star2.
			if (this.bird.score < 5)
				GameObject.Find ("stars").GetComponent<SpriteRenderer> ().sprite = star0;
			else if (this.bird.score < 20)
				GameObject.Find ("stars").GetComponent<SpriteRenderer> ().sprite = star1;
			else if (this.bird.score < 50)
				GameObject.Find ("stars").GetComponent<SpriteRenderer> ().sprite = star2;
			else if (this.bird.score < 100)
				GameObject.Find ("stars").GetComponent<SpriteRenderer> ().sprite = star3;
			else if (this.bird.score < 300)
				GameObject.Find ("stars").GetComponent<SpriteRenderer> ().sprite = star4;
			else if (this.bird.score >= 300)
				GameObject.Find ("stars").GetComponent<SpriteRenderer> ().sprite = star5;
			//If the user can use a save (has candies)
			if (PlayerPrefs.GetInt ("save") > 0) {
				//Draw the save button
				if(GUI.Button(saveButtonPos, saveButton)){
					//Play audio
					GetComponent<AudioSource>().clip = saveSound;
					GetComponent<AudioSource>().Play();
					//Give the user another chance/life
					this.bird.gameOver = false;
					this.scoreReported = false;
					this.bird.slingshot.LoadCharacter ();
					PlayerPrefs.SetInt ("save", PlayerPrefs.GetInt ("save") - 1);
				}
				//Draw the number of saves the user has left next to the save button
				skin.label.fontSize = Screen.width/18;
				GUI.Label(new Rect(saveButtonPos.x + saveButtonPos.width, saveButtonPos.y, saveButtonPos.width, saveButtonPos.height), ""+PlayerPrefs.GetInt("save"));
			}
			//If the user chooses to replay
			if (GUI.Button (replayPos, replayButton)) {
				//Play audio
				GetComponent<AudioSource>().clip = buttonSound;
				// The delay passed below is this clip's length, so the scene loads only after the
				// button sound has finished.
				GetComponent<AudioSource>().Play();
				//Save the loading time (this is used to match the background music with the game music perfectly)
				PlayerPrefs.SetFloat ("startTime", Time.time);
				//Save the background sound time
				PlayerPrefs.SetFloat ("soundTime", GameObject.Find ("bg").GetComponent<AudioSource>().time);
				//Load the game level after the button sound has played
				StartCoroutine(LoadLevelAfter("main", GetComponent<AudioSource>().clip.length));
			}
			//If the user chooses to go home
			if (GUI.Button (homeButtonPos, homeButton)) {
				//Play audio
				GetComponent<AudioSource>().clip = buttonSound;
				GetComponent<AudioSource>().Play();
				//Load the menu level after the button sound has played
				StartCoroutine(LoadLevelAfter("menu", GetComponent<AudioSource>().clip.length));
			}
			//Animate the home button sliding into the scene
			if (homeButtonPos.x < homeX)
				homeButtonPos.x += Screen.width * Time.deltaTime/2;
			else
				homeButtonPos.x = homeX;
			//If the user chooses to see the leaderboard
			if (GUI.Button (leaderboardPos, leaderboardButton)) {
				//Play audio
				GetComponent<AudioSource>().clip = buttonSound;
				GetComponent<AudioSource>().Play();
				//Show the leaderboard after the button sound has played
				StartCoroutine(ShowAfter(GetComponent<AudioSource>().clip.length));
			}
			//Animate the leaderboard button sliding into the scene
			if (leaderboardPos.x < leaderX)
				leaderboardPos.x += Screen.width * Time.deltaTime;
			else
				leaderboardPos.x = leaderX;
			//If the user chooses to share
			if (GUI.Button (shareButtonPos, shareButton)) {
				//Play audio
				GetComponent<AudioSource>().clip = buttonSound;
				GetComponent<AudioSource>().Play();
				//Share the user's score when the button sound is done playing
				StartCoroutine(ShareAfter(GetComponent<AudioSource>().clip.length));
			}
			//Animate the share button sliding into the scene
			if (shareButtonPos.x > shareX)
				shareButtonPos.x -= Screen.width * Time.deltaTime;
			else
				shareButtonPos.x = shareX;
			//If the user presses back, load the menu
			if(Input.GetKey(KeyCode.Escape))
				Application.LoadLevel("menu");
		}
		//If the bird is not dead, move the endmenu away from the scene
		else {
			Vector3 position = transform.position;
			// x = −100 parks the menu out of view while the bird is alive. The game-over branch
			// brings it back to the camera's x.
			position.x = -100;
			transform.position = position;
		}
	}

	public IEnumerator LoadLevelAfter (string level, float time) {
		yield return new WaitForSeconds (time);
		Application.LoadLevel (level);
	}

	public IEnumerator ShowAfter(float time){
		yield return new WaitForSeconds (time);
		Vector3 position = GameObject.Find ("leaderboard").transform.position;
		// Only x is changed to bring the leaderboard into view; the other axes keep their values.
		position.x = 1;
		GameObject.Find ("leaderboard").transform.position = position;
	}

	public IEnumerator ShareAfter(float time){
		yield return new WaitForSeconds (time);
		// The score is joined as-is into the shared text.
		share.Share("Hey, I scored " + bird.score + " in SLINGSHOT BIRDS. Can you beat me?\n" + "https://play.google.com/store/apps/details?id=com.example.game&hl=en");
	}
}
