using UnityEngine;
using System.Collections;

/// <summary>
/// Main menu drawn with immediate-mode GUI. Every element starts off-screen and slides by
/// Screen.width per second of deltaTime, snapping to its resting position once it passes.
/// </summary>
public class menu : MonoBehaviour {
	float angle = 0;
	float maxAngle = 40;
	Vector2 pivotPoint;
	float rotationSpeed = 60;
	bool rotatingRight = true;

	System.DateTime previousTime;
	System.DateTime currentTime;
	System.TimeSpan ts;

	Rect namePos;
	float nameY;

	public Texture playButton;
	Rect playButtonPos;
	float playX;

	public Texture shopButton;
	Rect shopButtonPos;
	float shopX;

	public Texture prizeButtonBG;
	Rect prizeButtonBGPos;
	float prizeBGX;

	public Texture prizeButton;
	Rect prizeButtonPos;
	float prizeX;

	public Texture soundButton;
	public Texture noSoundButton;
	Rect soundButtonPos;
	float soundX;

	public Texture rateButton;
	Rect rateButtonPos;
	float rateX;

	public GUISkin skin;

	public AudioClip buttonSound;

	/// <summary>
	/// Time.timeScale is static and survives scene loads, so it is reset here in case an earlier
	/// scene changed it.
	/// </summary>
	public void Start () {
		//Make sure the game time is set to normal for smooth animations and UI acceptance 
		Time.timeScale = 1;
		//Set the title GUI's position. This will animate the title sliding into the scene
		namePos = new Rect (Screen.width/2-Screen.width/2, -Screen.height/3, Screen.width, Screen.height/3);
		// namePos.x is always 0, since both halves use the same integer division. The title drops
		// from −height/3 to height/16.
		nameY = Screen.height / 16;
		//Set the play button GUI's position. This will animate the play button sliding into the scene
		playButtonPos = new Rect (-Screen.width/2, Screen.height/2 - Screen.width/4, Screen.width/2, Screen.width/2);
		playX = Screen.width/2 - Screen.width/4;
		//Set the shop button GUI's position. This will animate the shop button sliding into the scene
		shopButtonPos = new Rect (-Screen.width/4, Screen.height/2 + Screen.height/8, Screen.width/4, Screen.width/4);
		shopX=Screen.width/2 - Screen.width/4;
		//Set the prize button and background positions. These will animate sliding into the scene
		prizeButtonBGPos = new Rect (Screen.width, Screen.height/2 + Screen.height/8, Screen.width/4, Screen.width/4);
		// Worked layout at 1080 px wide: shopX = 540 − 270 = 270, and the prize background stops
		// at 270 + 270 = 540. Then prizeX = 540 + 135 − 45 = 630, which centres the 90 px prize
		// button on the 270 px background.
		prizeBGX = shopX + shopButtonPos.width;
		prizeButtonPos = new Rect (Screen.width, prizeButtonBGPos.y + prizeButtonBGPos.height/2 - Screen.width/24, Screen.width/12, Screen.width/12);
		prizeX = prizeBGX + prizeButtonBGPos.width/2 - Screen.width/24;
		//Set the sound and rate button positions. These will animate sliding into the scene
		soundButtonPos = new Rect (-Screen.width/4, Screen.height/2 + Screen.height/4, Screen.width/4, Screen.width/4);
		soundX=Screen.width/2 - Screen.width/4;
		rateButtonPos = new Rect (Screen.width, Screen.height/2 + Screen.height/4, Screen.width/4, Screen.width/4);
		// Rate stops directly right of the sound button, the same way prize sits right of shop.
		rateX = soundX + soundButtonPos.width;
		//Reset the tip counter for the level
		PlayerPrefs.SetInt ("tipCount", 0);

		//Pause/Unpause the audio depending on the user's preferences
		if (PlayerPrefs.GetInt ("mute") == 0)
			AudioListener.pause = false;
		else
			AudioListener.pause = true;
		//If this is the user's first time playing set the default accessory amounts
		if (PlayerPrefs.GetInt ("firstTime") == 0) {
			// GetInt returns 0 for a missing key, so these starting amounts are written only on
			// first launch. firstTime is set last, so a run cut off before it seeds them again.
			PlayerPrefs.SetInt ("candies", 20);
			PlayerPrefs.SetInt ("aims", 3);
			PlayerPrefs.SetInt ("save", 3);
			PlayerPrefs.SetInt ("firstTime", 1);
		}
	}

	public void Update () {
		//If the user presses back, reset the sign-in flag and quit the game
		if (Input.GetKey (KeyCode.Escape)) {
			// signin is cleared before quitting so the next launch starts with it at 0.
			PlayerPrefs.SetInt("signin", 0);
			Application.Quit();
		}
	}

	/// <summary>
	/// RotateAroundPivot changes GUI.matrix for everything drawn after it, so the prize button's
	/// rotation is undone with −angle right after the button. Both calls sit under the same
	/// condition, so the matrix returns to unrotated.
	/// </summary>
	public void OnGUI () {
		GUI.skin = skin;

		//Draw the game title
		skin.label.fontSize = Screen.width/7;
		skin.label.normal.textColor = new Color (49f/255f, 154f/255f, 253f/255f);
		skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label (namePos, "SLINGSHOT\n");
		skin.label.normal.textColor = new Color (1, 1, 1);
		GUI.Label (namePos, "\nBIRDS");
		//Animate the title sliding into the scene
		if (namePos.y < nameY)
			namePos.y += Screen.width * Time.deltaTime;
		else
			namePos.y = nameY;

		//If the user chooses to play
		if (GUI.Button (playButtonPos, playButton)) {
			//Play audio
			GetComponent<AudioSource>().clip = buttonSound;
			// Unlike the other buttons, play loads the scene at once without waiting for the clip.
			GetComponent<AudioSource>().Play();
			//Move to the game scene
			Application.LoadLevel ("main");
		}
		//Animate the play button sliding into the scene
		if (playButtonPos.x < playX)
			playButtonPos.x += Screen.width * Time.deltaTime;
		else
			playButtonPos.x = playX;

		//If the user chooses to shop
		if (GUI.Button (shopButtonPos, shopButton)) {
			//Play audio
			GetComponent<AudioSource>().clip = buttonSound;
			GetComponent<AudioSource>().Play();
			//Load the shop level after the button sound has played
			StartCoroutine(LoadLevelAfter("shop",GetComponent<AudioSource>().clip.length));
		}
		//Animate the shop button sliding into the scene
		if (shopButtonPos.x < shopX)
			shopButtonPos.x += Screen.width * Time.deltaTime;
		else
			shopButtonPos.x = shopX;
		
		//If the user chooses to play the slot machine
		if (GUI.Button (prizeButtonBGPos, prizeButtonBG)) {
			//Play audio
			GetComponent<AudioSource>().clip = buttonSound;
			GetComponent<AudioSource>().Play();
			//Load the slot machine level after the button sound has played
			StartCoroutine(LoadLevelAfter("spin",GetComponent<AudioSource>().clip.length));
		}
		//Animate the prize button BG sliding into the scene
		if (prizeButtonBGPos.x > prizeBGX)
			prizeButtonBGPos.x -= Screen.width * Time.deltaTime;
		else
			prizeButtonBGPos.x = prizeBGX;

		//Load the previous time the user has spin for prizes
		if (PlayerPrefs.GetString ("time") != string.Empty) {
			// Convert.ToDateTime parses with the current culture and throws if the stored string
			// can't be parsed. When "time" is empty, ts keeps its previous value (zero at start),
			// and the empty-string check below decides instead.
			previousTime = System.Convert.ToDateTime (PlayerPrefs.GetString ("time"));
			//Load the time the user abtains now
			currentTime = System.DateTime.Now;
			//See how much time as passed between the two in hours:mins:secs
			ts = currentTime - previousTime;
		}
		//If the user hasn't spun for prizes in over an hour or if this is their first time playing
		if (ts.TotalHours > 1 || PlayerPrefs.GetString ("time") == string.Empty) {
			//Set the pivot point of the prize button to its points
			pivotPoint = new Vector2((prizeButtonPos.x + (prizeButtonPos.width/2)),(prizeButtonPos.y + (prizeButtonPos.height/2)));
			//If the button is rotating right (CCW) and it is less than the max angle, increase the angle of rotation. Otherwise do the opposite
			if (rotatingRight && angle < maxAngle) 
				angle+=Time.deltaTime * rotationSpeed;
			else if (angle >= maxAngle)
				rotatingRight = false;

			// The angle swings between about −40 and 40 degrees at 60 degrees per second and flips
			// direction once a bound is reached. Both this block and the one above can run in the
			// same call.
			if (!rotatingRight && angle > -maxAngle) 
				angle-=Time.deltaTime * rotationSpeed;
			else if (angle <= -maxAngle)
				rotatingRight = true;
			//Rotate the prize button around its center
			GUIUtility.RotateAroundPivot(angle, pivotPoint);
		}
		//If the user chooses to play the slot machine
		if (GUI.Button (prizeButtonPos, prizeButton)) {
			//Play audio
			GetComponent<AudioSource>().clip = buttonSound;
			GetComponent<AudioSource>().Play();
			//Load the slot machine level after the button sound has played
			StartCoroutine(LoadLevelAfter("spin",GetComponent<AudioSource>().clip.length));
		}
		//If the user hasn't spun for prizes in over an hour or if this is their first time playing, unrotate the prize button
		if (ts.TotalHours > 1 || PlayerPrefs.GetString ("time") == string.Empty) 
			GUIUtility.RotateAroundPivot(-angle, pivotPoint);
		//Animate the prize button sliding into the scene
		if (prizeButtonPos.x > prizeX)
			prizeButtonPos.x -= Screen.width * Time.deltaTime;
		else
			prizeButtonPos.x = prizeX;
		
		//If the user's preferences state the game audio is on
		if (PlayerPrefs.GetInt ("mute") == 0) {
			//If the user chooses to mute the game
			if (GUI.Button (soundButtonPos, soundButton)) {
				//Play audio (this button will never be visible when the game is mute as the button sound can't play when paused)
				GetComponent<AudioSource>().clip = buttonSound;
				// Muting waits for the clip, because AudioListener.pause would stop the click
				// itself.
				GetComponent<AudioSource>().Play();
				//Mute the game after the button sound has played
				StartCoroutine(PauseAfter(GetComponent<AudioSource>().clip.length));
			}
		}
		//If the user's preferences state the game is mute
		else {
			//If the user chooses to unmute the game
			if (GUI.Button (soundButtonPos, noSoundButton)) {
				// No click plays here, since the listener is still paused at this point and it
				// would not be heard.
				PlayerPrefs.SetInt ("mute", 0);
				AudioListener.pause = false;
			}
		}
		//Animate the sound button sliding into the scene
		if (soundButtonPos.x < soundX)
			soundButtonPos.x += Screen.width * Time.deltaTime;
		else
			soundButtonPos.x = soundX;

		//If the user chooses to rate the game
		if (GUI.Button (rateButtonPos, rateButton)) {
			//Play audio
			GetComponent<AudioSource>().clip = buttonSound;
			GetComponent<AudioSource>().Play();
			//Open the store page for our game after the button sound has played
			StartCoroutine(RateAfter(GetComponent<AudioSource>().clip.length));
		}
		//Animate the rate button sliding into the scene
		if (rateButtonPos.x > rateX)
			rateButtonPos.x -= Screen.width * Time.deltaTime;
		else
			rateButtonPos.x = rateX;
	}

	//Load the given level after the given amount of seconds
	public IEnumerator LoadLevelAfter (string level, float time) {
		yield return new WaitForSeconds (time);
		Application.LoadLevel (level);
	}
	//Mute the audio after the given amount of seconds
	public IEnumerator PauseAfter (float time) {
		yield return new WaitForSeconds (time);
		// mute = 1 is the preference Start reads to pause audio on the next menu load.
		PlayerPrefs.SetInt ("mute", 1);
		AudioListener.pause = true;
	}
	//Open the store page of our game after the given amount of seconds
	public IEnumerator RateAfter(float time){
		yield return new WaitForSeconds (time);
		Application.OpenURL("market://details?id=com.example.game");
	}
}
