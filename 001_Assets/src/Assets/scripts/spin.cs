/*
 * Runs a timed prize wheel. A click in OnGUI calls Spin, which picks a prize index, derives a
 * torque from that index and pushes the wheel's Rigidbody2D. Update then watches the angular
 * velocity to tell when the wheel has stopped, and flags the prize for display. While the wheel
 * turns, the current time is saved under the "time" PlayerPrefs key, and Update reopens the wheel
 * once more than an hour has passed since that save. OnGUI reads the shared flags isSpinning,
 * isAvailable, showPrize and isTaken to slide widgets in and out, show a countdown, and credit the
 * chosen prize to PlayerPrefs counters once.
 */
using UnityEngine;
using System.Collections;

public class spin : MonoBehaviour {
	
	/// <summary>
	/// Base torque for a spin. Spin adds an index-based offset before using it and then resets it
	/// to this value.
	/// </summary>
	float torque = -5008;
	/// <summary>
	/// Bounds of the random jitter added to each push. Because the float overload of Random.Range
	/// is used with upper+1, the jitter falls between -18 and 19.
	/// </summary>
	float lower = -18;
	float upper = 18;
	public int randomNum;
	public bool isSpinning;
	public bool isAvailable;
	bool tipSlideFlag;
	bool spinButtonSlideFlag;
	public bool isTaken;
	public string prize = string.Empty;
	public bool showPrize;
	System.DateTime previousTime;
    System.DateTime currentTime;
    System.TimeSpan ts;
	string min = string.Empty;
	string sec = string.Empty;
	
	/// <summary>
	/// Counts the frames the wheel has sat still with a non-zero rotation since the last Spin.
	/// Update acts when it reaches 1, so the prize appears on the second still frame and only once
	/// per spin.
	/// </summary>
	int spinCount;
	
	Rect spinTitlePos;
	Rect tipPos;
	Rect timerPos;
	public Texture spinButton;
	Rect spinButtonPos;
	Rect prizePos;
	public Texture takeButton;
	Rect takeButtonPos;
	public Texture playButton;
	Rect playButtonPos;
	/// <summary>
	/// Resting x of the play button, which slides in from off the left edge to here.
	/// </summary>
	float playX;
	public Texture shopButton;
	Rect shopButtonPos;
	/// <summary>
	/// Resting x of the shop button, which slides in from off the right edge to here.
	/// </summary>
	float shopX;
	public Texture backButton;
	Rect backButtonPos;
	
	public GUISkin skin;
	public AudioClip buttonSound;
	public AudioClip spinSound;
	public AudioClip prizeSound;
	
	/// <summary>
	/// Lays out every GUI rectangle from the screen size. The take, play and shop buttons start
	/// off-screen (below, left and right) so OnGUI can slide them in later.
	/// </summary>
	public void Start () {
		spinTitlePos = new Rect(Screen.width / 2 - Screen.width / 4, 0, Screen.width / 2, Screen.height / 10);
		tipPos = new Rect(Screen.width / 2 - Screen.width / 2.4f, Screen.height / 16, Screen.width / 1.2f, Screen.height / 4);
		timerPos = new Rect(0, Screen.height / 2 - Screen.height / 8, Screen.width, Screen.height / 4);
		spinButtonPos = new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 1.2f, Screen.width / 3, Screen.width / 6);
		prizePos = new Rect(Screen.width / 2 - Screen.width / 4, Screen.height / 2 - Screen.height / 8, Screen.width / 2, Screen.height / 4);
		takeButtonPos = new Rect(Screen.width / 2 - Screen.width / 6, Screen.height, Screen.width / 3, Screen.width / 6);
		playButtonPos = new Rect(-Screen.width / 4, Screen.height / 1.3f, Screen.width / 4, Screen.width / 8);
		playX = Screen.width / 2 - Screen.width / 8;
		shopButtonPos = new Rect(Screen.width, Screen.height / 1.18f, Screen.width / 4, Screen.width / 8);
		shopX = Screen.width / 2 - Screen.width / 8;
		backButtonPos = new Rect(Screen.width / 32, Screen.width / 32, Screen.width / 4, Screen.width / 8);
	}
	
	public void Update () {
		// Uses isSpinning from the previous frame, since it is only recomputed from angular
		// velocity further down.
		if(!isSpinning){
			if(transform.rotation.z != 0){
				// The first still frame moves spinCount from 0 to 1. On the next still frame this
				// branch zeroes the z component, shows the prize and plays its sound; after that
				// rotation.z is 0 and counting stops.
				if(spinCount == 1){
					Quaternion q = transform.rotation;
					q.z = 0;
					transform.rotation = q;
					showPrize = true;
					GetComponent<AudioSource>().clip = prizeSound;
					GetComponent<AudioSource>().Play ();
				}
				spinCount++;
			}
		}
		// Rewrites the timestamp on every spinning frame, so the one-hour wait counts from the
		// last frame the wheel was still turning, not from the click.
		if(isSpinning){
			PlayerPrefs.SetString ("time", System.DateTime.Now.ToString ());
		}
		// With no saved time the wheel has never been spun here, so it is open at once.
		if(PlayerPrefs.GetString ("time") == string.Empty){
			isAvailable = true;
		}else{
			previousTime = System.Convert.ToDateTime(PlayerPrefs.GetString ("time"));
			currentTime = System.DateTime.Now;
			// Example: saved at 10:00:00 and now 10:12:05 gives ts of 12 min 5 s, with TotalHours
			// about 0.2, so the wheel stays locked. ts also feeds the countdown in OnGUI.
			ts = currentTime - previousTime;
			if(ts.TotalHours > 1){
				isAvailable = true;
			}else{
				isAvailable = false;
			}
		}
		
		// Any non-zero angular velocity counts as spinning; only an exactly zero value ends the
		// spin.
		if(GetComponent<Rigidbody2D>().angularVelocity == 0){
			isSpinning = false;
		}else{
			isSpinning = true;
		}
		
		// The wheel and the object named pin are opaque when a spin is possible or running, and
		// faded to quarter alpha during the wait.
		if(isAvailable){
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			GameObject.Find ("pin").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}else if(isSpinning){
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			GameObject.Find ("pin").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}else{
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.25f);
			GameObject.Find ("pin").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.25f);
		}
		
		// Escape goes straight to the menu scene, without the sound delay the back button uses.
		if(Input.GetKey (KeyCode.Escape)) {  
		   	Application.LoadLevel ("menu");
		}
	}
	
	/// <summary>
	/// Draws and animates in one pass by moving its Rect fields with Time.deltaTime. It sets font
	/// size, colour and alignment on the shared skin before each label.
	/// </summary>
	public void OnGUI () {
		GUI.skin = skin;
		skin.label.fontSize = Screen.width / 14;
		skin.label.normal.textColor = new Color(1,1,1,1);
		skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label (spinTitlePos, "PRIZES");
		
		skin.label.fontSize = Screen.width / 18;
		skin.label.normal.textColor = new Color(1,1,1,1);
		skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label (tipPos, "Spin to win exciting prizes!");
		
		skin.button.fontSize = Screen.width / 12;
		skin.button.normal.textColor = new Color(1,0.84f,0,1);
		skin.button.alignment = TextAnchor.MiddleCenter;
		// GUI.Button is evaluated first, so a click during a spin is taken by the button but
		// ignored.
		if(GUI.Button(spinButtonPos, spinButton) && !isSpinning){
			Spin ();
			
			GetComponent<AudioSource>().clip = spinSound;
			GetComponent<AudioSource>().Play ();
		}if(!isSpinning){
			
			// tipSlideFlag makes the tip jump off the left edge once. It then slides right at one
			// screen width per second until it reaches its centred x.
			if(!tipSlideFlag){
				tipPos.x = -tipPos.width;
				tipSlideFlag = true;
			}if(tipPos.x < Screen.width / 2 - Screen.width / 2.4f){
				tipPos.x = tipPos.x + Screen.width * Time.deltaTime;
			}
			
			if(isAvailable){
				// Same slide-in for the spin button, but only while a spin is allowed. During the
				// wait the button is parked a full screen width off the left.
				if(!spinButtonSlideFlag){
					spinButtonPos.x = -spinButtonPos.width;
					spinButtonSlideFlag = true;
				}if(spinButtonPos.x < Screen.width / 2 - Screen.width / 6){
					spinButtonPos.x = spinButtonPos.x + Screen.width * Time.deltaTime;
				}
			}else{
				spinButtonPos.x = -Screen.width;
			}
		}
		
		// When the wheel reopens, the previous prize is cleared and its widgets return to the
		// off-screen start positions set in Start.
		if(isAvailable){
			isTaken = false;
			showPrize = false;
			
			prizePos = new Rect(Screen.width / 2 - Screen.width / 4, Screen.height / 2 - Screen.height / 8, Screen.width / 2, Screen.height / 4);
			takeButtonPos = new Rect(Screen.width / 2 - Screen.width / 6, Screen.height, Screen.width / 3, Screen.width / 6);
			playButtonPos = new Rect(-Screen.width / 4, Screen.height / 1.3f, Screen.width / 4, Screen.width / 8);
			shopButtonPos = new Rect(Screen.width, Screen.height / 1.18f, Screen.width / 4, Screen.width / 8);
		}else if(isSpinning){
			tipPos.x = tipPos.x + Screen.width * Time.deltaTime;
			if(tipPos.x >= Screen.width){
				tipPos.x = Screen.width;
				tipSlideFlag = false;
			}
			
			spinButtonPos.x = spinButtonPos.x + Screen.width * Time.deltaTime;
			if(spinButtonPos.x >= Screen.width){
				spinButtonPos.x = Screen.width;
				spinButtonSlideFlag = false;
			}
		}else{
			// During the cooldown this branch shows the time left and the last prize label.
			skin.label.fontSize = Screen.width / 12;
			skin.label.normal.textColor = new Color(1,1,1,1);
			skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label (new Rect (timerPos.x, timerPos.y - timerPos.height / 3, timerPos.width, timerPos.height), "Available in:");
			
			// The countdown is 59 minus each part of ts, zero-padded. With ts at 12 min 5 s it
			// reads 47 : 54.
			if(59 - ts.Minutes < 10){
				min = "0";
			}else{
				min = string.Empty;
			}if(59 - ts.Seconds < 10){
				sec = "0";
			}else{
				sec = string.Empty;
			}
			
			skin.label.fontSize = Screen.width / 8;
			GUI.Label (timerPos, min + (59 - ts.Minutes) + " : " + sec + (59 - ts.Seconds));
			
			skin.label.fontSize = Screen.width / 12;
			skin.label.normal.textColor = new Color(1,1,1,1);
			skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label (prizePos, prize);
			
			// The prize label drifts down at a quarter screen width per second until it sits at
			// two thirds of the screen height.
			if(prizePos.y < Screen.height / 1.5f){
				prizePos.y = prizePos.y + Screen.width * Time.deltaTime / 4;
			}
		}
		
		// showPrize is set by Update when the wheel settles and cleared when the wheel reopens.
		if(showPrize){
			if(GUI.Button(takeButtonPos, takeButton)){
				GetComponent<AudioSource>().clip = buttonSound;
				GetComponent<AudioSource>().Play ();
				
				// isTaken makes the credit happen once per prize. The strings below must match
				// those Spin assigns; an unmatched string credits nothing but still marks the
				// prize taken.
				if(!isTaken){
					if(prize == "$1"){
						PlayerPrefs.SetInt ("candies", PlayerPrefs.GetInt ("candies") + 1);
					}else if(prize == "$10"){
						PlayerPrefs.SetInt ("candies", PlayerPrefs.GetInt ("candies") + 10);
					}else if(prize == "$50"){
						PlayerPrefs.SetInt ("candies", PlayerPrefs.GetInt ("candies") + 50);
					}else if(prize == "$1000"){
						PlayerPrefs.SetInt ("candies", PlayerPrefs.GetInt ("candies") + 1000);
					}else if(prize == "1 AIM"){
						PlayerPrefs.SetInt ("aims", PlayerPrefs.GetInt ("aims") + 1);
					}else if(prize == "5 AIM"){
						PlayerPrefs.SetInt ("aims", PlayerPrefs.GetInt ("aims") + 5);
					}else if(prize == "1 HEAL"){
						PlayerPrefs.SetInt ("save", PlayerPrefs.GetInt ("save") + 1);
					}else if(prize == "3 HEAL"){
						PlayerPrefs.SetInt ("save", PlayerPrefs.GetInt ("save") + 3);
					}
					
					isTaken = true;
					print ("Take");
				}
			}
			
			// After taking, the take button and prize slide off the bottom. Play slides in from
			// the left and shop from the right, each clamped at its resting x.
			if(isTaken){
				if(takeButtonPos.y < Screen.height){
					takeButtonPos.y = takeButtonPos.y + Screen.width * Time.deltaTime;
				}if(prizePos.y < Screen.height){
					prizePos.y = prizePos.y + Screen.width * Time.deltaTime;
				}
				
				if(GUI.Button(playButtonPos, playButton)){
					GetComponent<AudioSource>().clip = buttonSound;
					GetComponent<AudioSource>().Play ();
					
					// The scene load waits for the length of the button sound so the click is
					// heard.
					StartCoroutine (LoadLevelAfter ("main", GetComponent<AudioSource>().clip.length));
				}if(playButtonPos.x < playX){
					playButtonPos.x = playButtonPos.x + Screen.width * Time.deltaTime;
				}else{
					playButtonPos.x = playX;
				}
				
				if(GUI.Button(shopButtonPos, shopButton)){
					GetComponent<AudioSource>().clip = buttonSound;
					GetComponent<AudioSource>().Play ();
					
					StartCoroutine (LoadLevelAfter ("shop", GetComponent<AudioSource>().clip.length));
				}if(shopButtonPos.x > shopX){
					shopButtonPos.x = shopButtonPos.x - Screen.width * Time.deltaTime;
				}else{
					shopButtonPos.x = shopX;
				}
			}else{
				// Before taking, the take button rises from below the screen until it reaches five
				// sixths of the height.
				if(takeButtonPos.y > Screen.height / 1.2f){
					takeButtonPos.y = takeButtonPos.y - Screen.width * Time.deltaTime;
				}
			}
		}
		
		if(GUI.Button(backButtonPos, backButton)){
			GetComponent<AudioSource>().clip = buttonSound;
			GetComponent<AudioSource>().Play ();
			
			StartCoroutine (LoadLevelAfter ("menu", GetComponent<AudioSource>().clip.length));
		}
	}
	
	/// <summary>
	/// Picks the prize first and then pushes the wheel; the prize comes from randomNum, not from
	/// the angle where the wheel stops.
	/// </summary>
	public void Spin () {
		// The int Random.Range excludes 8, giving 0 to 7. Index 3 ($1000) is rerolled once, so it
		// comes up with chance 1/64 and each other index with 9/64.
		randomNum = Random.Range (0,8);
		if(randomNum == 3){
			randomNum = Random.Range (0,8);
		}
		Increment (randomNum);
		
		// Example: index 5 gives -5008 + 5 × 39.25 = -4811.75, plus jitter of -18 to 19. The field
		// is then reset so offsets do not pile up across spins.
		GetComponent<Rigidbody2D>().AddTorque(torque + Random.Range(lower,upper+1));
		torque = -5008;
		
		spinCount = 0;
		
		// These prize strings are matched exactly in OnGUI when the take button is pressed.
		if(randomNum == 0){
			prize = "$10";
			print ("$10");
		}else if(randomNum == 1){
			prize = "5 AIM";
			print ("A5");
		}else if(randomNum == 2){
			prize = "1 HEAL";
			print ("S1");
		}else if(randomNum == 3){
			prize = "$1000";
			print ("$1000");
		}else if(randomNum == 4){
			prize = "$1";
			print ("$1");
		}else if(randomNum == 5){
			prize = "1 AIM";
			print ("A1");
		}else if(randomNum == 6){
			prize = "3 HEAL";
			print ("S3");
		}else if(randomNum == 7){
			prize = "$50";
			print ("$50");
		}
	}

	/// <summary>
	/// Adds 39.25 to torque once per step of count, so index 0 leaves the base unchanged and index
	/// 7 adds 274.75.
	/// </summary>
	public void Increment (int count) {
		for(int x=0; x<count; x++){
			torque = torque + 39.25f;
		}
	}
	
	/// <summary>
	/// Coroutine that waits the given seconds of scaled time before loading the named scene.
	/// </summary>
	public IEnumerator LoadLevelAfter (string level, float time) {
		yield return new WaitForSeconds (time);
        
		Application.LoadLevel (level);
	}
}
