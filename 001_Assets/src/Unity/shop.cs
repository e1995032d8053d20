/*
 * Runs a shop screen with Unity's immediate-mode GUI. Start computes every box and button
 * rectangle once from the screen size. Update handles the Escape key and turns one-finger drags
 * into vertical scrolling, and OnGUI redraws the whole screen on each GUI event. All purchases and
 * the chosen bird live in PlayerPrefs, and every sound goes through the one AudioSource on this
 * object by swapping its clip. The back button plays its sound, then LoadLevelAfter waits that
 * clip's length before loading "menu".
 */
using UnityEngine;
using System.Collections;

public class shop : MonoBehaviour {
private Rect shopTitlePos;
public Texture backButton; 
private Rect backButtonPos;

private Rect candiesPos;

public Texture aimBox;
private Rect aimBoxPos;
private Rect aimButtonPos;

public Texture saveBox;
private Rect saveBoxPos;
private Rect saveButtonPos;

public Texture purpleBox;
private Rect purpleBoxPos;
private Rect purpleButtonPos;

public Texture lockedCockBox;
public Texture cockBox;
private Rect cockBoxPos;
private Rect cockButtonPos;

public Texture lockedPolyBox;
public Texture polyBox;
private Rect polyBoxPos;
private Rect polyButtonPos;

public Texture lockedPinkyBox;
public Texture pinkyBox;
private Rect pinkyBoxPos;
private Rect pinkyButtonPos;

public Texture lockedYellowBox;
public Texture yellowBox;
private Rect yellowBoxPos;
private Rect yellowButtonPos;

public Texture lockedCrowBox;
public Texture crowBox;
private Rect crowBoxPos;
private Rect crowButtonPos;

public Texture buyButton;
public Texture unlockButton;
public Texture selectButton;

/// <summary>
/// Prices are in the "candies" currency. Aim and save can be bought repeatedly, while each bird
/// price is charged only while its PlayerPrefs key still reads 0.
/// </summary>
private int aimPrice = 10;
private int savePrice = 25;
private int cockPrice = 100;
private int polyPrice = 250;
private int pinkyPrice = 500;
private int yellowPrice = 1000;
private int crowPrice = 2000;

public GUISkin skin;
/// <summary>
/// Shared by Update, which adds touch drag deltas, and OnGUI, which passes it to BeginScrollView
/// and stores the value it returns.
/// </summary>
public Vector2 scrollPosition;
public Touch touch;

public AudioClip buySound;
public AudioClip errorSound;
public AudioClip cockSound;
public AudioClip parrotSound;
public AudioClip pinkySound;
public AudioClip owlSound;
public AudioClip crowSound;
public AudioClip selectSound;
public AudioClip buttonSound;

/// <summary>
/// The rectangles are fixed here from the screen size at startup and are not recomputed later, so
/// every layout value below scales with Screen.width or Screen.height.
/// </summary>
public void Start () {
	
	//SIZES
	   shopTitlePos = new Rect(Screen.width/2 - Screen.width/4, 
	     				    0, 
	     				    Screen.width/2, 
	     				    Screen.height/10);
	   backButtonPos = new Rect(Screen.width/32, 
	     					 Screen.width/32, 
	     					 Screen.width/4,
	    				     Screen.width/8);
	
	   // Right-aligned money area: for W=800, x = 800 - 800/2.9 ≈ 524 and width 800/3 = 266
	   // (integer division), so it ends near 790.
	   candiesPos = new Rect(Screen.width-Screen.width/2.9f, 
	   					 0,
	   					 Screen.width/3,
	   					 Screen.height/9); 
	
	   // Left column box: for W=800, x = 800/25 = 32 and a square of 320. The right column below
	   // starts at W/1.77 ≈ 452 and ends near 772.
	   aimBoxPos = new Rect(Screen.width/25, 
	     				 0,
	     				 Screen.width/2.5f,
	     				 Screen.width/2.5f);
	   // The W/10 offset centers a W/5-wide button in a W/2.5-wide box; for W=800 both centers are
	   // at x 192. y = W/3 ≈ 266 puts the 80-high button across the box's lower edge at 320.
	   aimButtonPos = new Rect (Screen.width/25 + Screen.width/10, 
	   						0 + Screen.width/3, 
	   						Screen.width/5f, 
	   						Screen.width/10f);
	   
	   saveBoxPos = new Rect(Screen.width/1.77f, 
	     				 0, 
	     				 Screen.width/2.5f,
	     				 Screen.width/2.5f); 
	   saveButtonPos = new Rect (Screen.width/1.77f + Screen.width/10, 
	   						 0 + Screen.width/3, 
	   						Screen.width/5f, 
	   						Screen.width/10f);

	   // Rows are spaced H/3.5 apart, so row n starts at n*H/3.5; for H=1280 the rows are 0, ≈366,
	   // ≈731 and ≈1097. These y values are relative to the scroll view content.
	   purpleBoxPos = new Rect(Screen.width/25, 
	     				   Screen.height/3.5f*1, 
	     				   Screen.width/2.5f, 
	     				   Screen.width/2.5f);
	   purpleButtonPos = new Rect(Screen.width/25 + Screen.width/10, 
	   						  Screen.height/3.5f*1 + Screen.width/3, 
	   						  Screen.width/5f, 
	   						  Screen.width/10f); 

	   cockBoxPos = new Rect(Screen.width/1.77f, 
	     				  Screen.height/3.5f*1, 
	     				  Screen.width/2.5f,
	     				  Screen.width/2.5f); 
	   cockButtonPos = new Rect(Screen.width/1.77f + Screen.width/10, 
	   						Screen.height/3.5f*1 + Screen.width/3, 
	   						Screen.width/5f, 
	   						Screen.width/10f);
   
   	   // Third row (index 2) of the grid; same column math as the aim and save pair.
   	   polyBoxPos = new Rect(Screen.width/25, 
	     				 Screen.height/3.5f*2, 
	     				 Screen.width/2.5f, 
	     				 Screen.width/2.5f);
	   polyButtonPos = new Rect(Screen.width/25 + Screen.width/10, 
	   						Screen.height/3.5f*2 + Screen.width/3, 
	   						Screen.width/5f, 
	   						Screen.width/10f); 

	   pinkyBoxPos = new Rect(Screen.width/1.77f, 
	     				  Screen.height/3.5f*2, 
	     				  Screen.width/2.5f,
	     				  Screen.width/2.5f); 
	   pinkyButtonPos = new Rect(Screen.width/1.77f + Screen.width/10, 
	   						Screen.height/3.5f*2 + Screen.width/3, 
	   						Screen.width/5f, 
	   						Screen.width/10f);

	   // Fourth row (index 3); its box bottom at about 1097+320 for W=800 still fits inside the
	   // 1.3*H content height set in OnGUI.
	   yellowBoxPos = new Rect(Screen.width/25, 
	     				 Screen.height/3.5f*3, 
	     				 Screen.width/2.5f, 
	     				 Screen.width/2.5f);
	   yellowButtonPos = new Rect(Screen.width/25 + Screen.width/10, 
	   						Screen.height/3.5f*3 + Screen.width/3, 
	   						Screen.width/5f, 
	   						Screen.width/10f); 

	   crowBoxPos = new Rect(Screen.width/1.77f, 
	     				  Screen.height/3.5f*3, 
	     				  Screen.width/2.5f,
	     				  Screen.width/2.5f); 
	   crowButtonPos = new Rect(Screen.width/1.77f + Screen.width/10, 
	   						Screen.height/3.5f*3 + Screen.width/3, 
	   						Screen.width/5f, 
	   						Screen.width/10f);
}

public void Update () {
	// GetKey is true on every frame the key is held, so the load call can repeat until the scene
	// changes. On Android the back button arrives as Escape.
	if(Input.GetKey(KeyCode.Escape)){
		Application.LoadLevel("menu");
	}
	if(Input.touchCount > 0){
	        //Get the first touch
	         touch = Input.touches[0];
	         if(touch.phase == TouchPhase.Moved){
	         // Only Moved phases scroll. Touch y grows upward while scroll y grows downward, so
	         // dragging up raises scroll y and moves the content up with the finger.
	         scrollPosition.y = scrollPosition.y + touch.deltaPosition.y;
	         }
	     }
}

public void OnGUI () {

	// The label style of the shared skin is changed in place and keeps its values across calls and
	// frames. That is why each text block below sets size, color and alignment again before
	// drawing.
	GUI.skin = skin;
	skin.label.fontSize = Screen.width/14;
	skin.label.normal.textColor = new Color(1,1,1,1);
    skin.label.alignment = TextAnchor.MiddleCenter;

	GUI.Label(shopTitlePos, "SHOP");
	
	// The coroutine waits the click clip's length so the sound can finish before the scene
	// changes. Clicking again restarts the clip and starts a second coroutine.
	if(GUI.Button(backButtonPos, backButton)){
		GetComponent<AudioSource>().clip = buttonSound;
		GetComponent<AudioSource>().Play();
		StartCoroutine(LoadLevelAfter("menu", GetComponent<AudioSource>().clip.length));
	}
	
	skin.label.fontSize = Screen.width/12;
	skin.label.alignment = TextAnchor.MiddleRight;
	skin.label.normal.textColor = new Color(1,1,1,1);
	// GetInt returns 0 when "candies" has never been written, so a new player sees $0.
	GUI.Label(new Rect(candiesPos.x,
				  candiesPos.y,
				  candiesPos.width,
				  candiesPos.height),
			  "$" + PlayerPrefs.GetInt("candies"));
	
	// The view starts H/8 down and is a full H tall, with content 1.3*H tall. GUIStyle.none draws
	// no scrollbars, so scrolling relies on scrollPosition, which Update changes from touches.
	scrollPosition = GUI.BeginScrollView (new Rect (0,Screen.height/8,Screen.width,Screen.height), 
					scrollPosition, new Rect (0, 0, Screen.width, Screen.height*1.30f), GUIStyle.none, GUIStyle.none);
	
	//AIM
	GUI.Label(aimBoxPos, aimBox);
	skin.label.fontSize = Screen.width/18;
	skin.label.normal.textColor = new Color(1,1,1,1);
    skin.label.alignment = TextAnchor.MiddleCenter;
	// Reuses the box rect shifted up by a third of its height with middle-center text. For a 320
	// box at y 0 the price is centered at 160 - 106.7 ≈ 53.
	GUI.Label(new Rect(aimBoxPos.x, 
				   aimBoxPos.y - aimBoxPos.height/3, 
				   aimBoxPos.width,
				   aimBoxPos.height), "$" + aimPrice);
	if(GUI.Button(aimButtonPos, buyButton)){
		// Uses >=, so an exact balance buys: 10 candies buys one aim and leaves 0. On failure
		// nothing is stored and only the error sound plays.
		if(PlayerPrefs.GetInt("candies") >= aimPrice){
			GetComponent<AudioSource>().clip = buySound;
			GetComponent<AudioSource>().Play();
			// The owned count and the balance are separate keys, each read fresh before being
			// written.
			PlayerPrefs.SetInt("aims", PlayerPrefs.GetInt("aims")+1);
			PlayerPrefs.SetInt("candies", PlayerPrefs.GetInt("candies")-aimPrice);
		}
		else{
			GetComponent<AudioSource>().clip = errorSound;
			GetComponent<AudioSource>().Play();
		}
	}
	skin.label.fontSize = Screen.width/28;
	skin.label.normal.textColor = new Color(1,1,1,1);
    skin.label.alignment = TextAnchor.MiddleCenter;
	// Shifted down by a quarter of the box height, so the owned count is centered at 160 + 80 =
	// 240 for a 320 box.
	GUI.Label(new Rect(aimBoxPos.x, 
				   aimBoxPos.y + aimBoxPos.height/4, 
				   aimBoxPos.width,
				   aimBoxPos.height), "You have: " + PlayerPrefs.GetInt("aims"));
	
	//SAVE
	GUI.Label(saveBoxPos, saveBox);
	skin.label.fontSize = Screen.width/18;
	skin.label.normal.textColor = new Color(1,1,1,1);
    skin.label.alignment = TextAnchor.MiddleCenter;
	GUI.Label(new Rect(saveBoxPos.x, 
				   saveBoxPos.y - saveBoxPos.height/3, 
				   saveBoxPos.width,
				   saveBoxPos.height), "$" + savePrice);
	if(GUI.Button(saveButtonPos, buyButton)){
		if(PlayerPrefs.GetInt("candies") >= savePrice){
			GetComponent<AudioSource>().clip = buySound;
			GetComponent<AudioSource>().Play();
			// The key is "save", not "saves"; other code reading this count must use the same key.
			PlayerPrefs.SetInt("save", PlayerPrefs.GetInt("save")+1);
			PlayerPrefs.SetInt("candies", PlayerPrefs.GetInt("candies")-savePrice);
		}
		else{
			GetComponent<AudioSource>().clip = errorSound;
			GetComponent<AudioSource>().Play();
		}
	}
	skin.label.fontSize = Screen.width/28;
	skin.label.normal.textColor = new Color(1,1,1,1);
    skin.label.alignment = TextAnchor.MiddleCenter;
	GUI.Label(new Rect(saveBoxPos.x, 
				   saveBoxPos.y + saveBoxPos.height/4, 
				   saveBoxPos.width,
				   saveBoxPos.height), "You have: " + PlayerPrefs.GetInt("save"));
	
	//PURPLE
	GUI.Label(purpleBoxPos, purpleBox);
	// Purple is bird 0 with no lock or price. A missing "bird" key reads 0, so purple starts
	// selected, and its select button appears only while another bird is chosen.
	if(PlayerPrefs.GetInt("bird") != 0){
		if(GUI.Button(purpleButtonPos, selectButton)){
			GetComponent<AudioSource>().clip = selectSound;
			GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt("bird", 0);
		}
	}
	
	//COCK
	if(PlayerPrefs.GetInt("cock") == 0){
		GUI.Label(cockBoxPos, lockedCockBox);
		// Locked bird prices use W/22, smaller than the W/18 used for the aim and save prices.
		skin.label.fontSize = Screen.width/22;
		skin.label.normal.textColor = new Color(1,1,1,1);
	    skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(cockBoxPos.x, 
				   cockBoxPos.y - cockBoxPos.height/3, 
				   cockBoxPos.width,
				   cockBoxPos.height), "$" + cockPrice);
		if(GUI.Button(cockButtonPos, unlockButton)){
			if(PlayerPrefs.GetInt("candies") >= cockPrice){
				GetComponent<AudioSource>().clip = cockSound;
				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("cock", 1);
				// The unlock flag is written before the balance is reduced; both writes happen in
				// the same click.
				PlayerPrefs.SetInt("candies", PlayerPrefs.GetInt("candies")-cockPrice);
			}
			else{
				GetComponent<AudioSource>().clip = errorSound;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	else{
		GUI.Label(cockBoxPos, cockBox);
		// Bird 1 is selected here. The button is hidden while it is already the current bird, so
		// selecting never rewrites the same value.
		if(PlayerPrefs.GetInt("bird") != 1){
			if(GUI.Button(cockButtonPos, selectButton)){
				GetComponent<AudioSource>().clip = selectSound;
				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("bird", 1);
			}
		}
	}
	
	//POLY
	if(PlayerPrefs.GetInt("poly") == 0){
		GUI.Label(polyBoxPos, lockedPolyBox);
		skin.label.fontSize = Screen.width/22;
		skin.label.normal.textColor = new Color(1,1,1,1);
	    skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(polyBoxPos.x, 
				   polyBoxPos.y - polyBoxPos.height/3, 
				   polyBoxPos.width,
				   polyBoxPos.height), "$" + polyPrice);
		// Same unlock flow as bird 1, with key "poly", price 250 and the parrot sound.
		if(GUI.Button(polyButtonPos, unlockButton)){
			if(PlayerPrefs.GetInt("candies") >= polyPrice){
				GetComponent<AudioSource>().clip = parrotSound;
				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("poly", 1);
				PlayerPrefs.SetInt("candies", PlayerPrefs.GetInt("candies")-polyPrice);
			}
			else{
				GetComponent<AudioSource>().clip = errorSound;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	else{
		GUI.Label(polyBoxPos, polyBox);
		// Selection index 2.
		if(PlayerPrefs.GetInt("bird") != 2){
			if(GUI.Button(polyButtonPos, selectButton)){
				GetComponent<AudioSource>().clip = selectSound;
				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("bird", 2);
			}
		}
	}
	
	//PINKY
	if(PlayerPrefs.GetInt("pinky") == 0){
		GUI.Label(pinkyBoxPos, lockedPinkyBox);
		skin.label.fontSize = Screen.width/22;
		skin.label.normal.textColor = new Color(1,1,1,1);
	    skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(pinkyBoxPos.x, 
				   pinkyBoxPos.y - pinkyBoxPos.height/3, 
				   pinkyBoxPos.width,
				   pinkyBoxPos.height), "$" + pinkyPrice);
		// Same unlock flow with key "pinky" and price 500.
		if(GUI.Button(pinkyButtonPos, unlockButton)){
			if(PlayerPrefs.GetInt("candies") >= pinkyPrice){
				GetComponent<AudioSource>().clip = pinkySound;
				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("pinky", 1);
				PlayerPrefs.SetInt("candies", PlayerPrefs.GetInt("candies")-pinkyPrice);
			}
			else{
				GetComponent<AudioSource>().clip = errorSound;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	else{
		GUI.Label(pinkyBoxPos, pinkyBox);
		// Selection index 3.
		if(PlayerPrefs.GetInt("bird") != 3){
			if(GUI.Button(pinkyButtonPos, selectButton)){
				GetComponent<AudioSource>().clip = selectSound;
				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("bird", 3);
			}
		}
	}
	
	//YELLOW
	if(PlayerPrefs.GetInt("yellow") == 0){
		GUI.Label(yellowBoxPos, lockedYellowBox);
		skin.label.fontSize = Screen.width/22;
		skin.label.normal.textColor = new Color(1,1,1,1);
	    skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(yellowBoxPos.x, 
				   yellowBoxPos.y - yellowBoxPos.height/3, 
				   yellowBoxPos.width,
				   yellowBoxPos.height), "$" + yellowPrice);
		// Same unlock flow with key "yellow", price 1000 and the owl sound.
		if(GUI.Button(yellowButtonPos, unlockButton)){
			if(PlayerPrefs.GetInt("candies") >= yellowPrice){
				GetComponent<AudioSource>().clip = owlSound;
				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("yellow", 1);
				PlayerPrefs.SetInt("candies", PlayerPrefs.GetInt("candies")-yellowPrice);
			}
			else{
				GetComponent<AudioSource>().clip = errorSound;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	else{
		GUI.Label(yellowBoxPos, yellowBox);
		// Selection index 4.
		if(PlayerPrefs.GetInt("bird") != 4){
			if(GUI.Button(yellowButtonPos, selectButton)){
				GetComponent<AudioSource>().clip = selectSound;
				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("bird", 4);
			}
		}
	}
	
	//CROW
	if(PlayerPrefs.GetInt("crow") == 0){
		GUI.Label(crowBoxPos, lockedCrowBox);
		skin.label.fontSize = Screen.width/22;
		skin.label.normal.textColor = new Color(1,1,1,1);
	    skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(crowBoxPos.x, 
				   crowBoxPos.y - crowBoxPos.height/3, 
				   crowBoxPos.width,
				   crowBoxPos.height), "$" + crowPrice);
		// Same unlock flow with key "crow" and price 2000, the highest price.
		if(GUI.Button(crowButtonPos, unlockButton)){
			if(PlayerPrefs.GetInt("candies") >= crowPrice){
				GetComponent<AudioSource>().clip = crowSound;
				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("crow", 1);
				PlayerPrefs.SetInt("candies", PlayerPrefs.GetInt("candies")-crowPrice);
			}
			else{
				GetComponent<AudioSource>().clip = errorSound;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	else{
		GUI.Label(crowBoxPos, crowBox);
		// Selection index 5, the last of the six indices 0 to 5 that "bird" can hold.
		if(PlayerPrefs.GetInt("bird") != 5){
			if(GUI.Button(crowButtonPos, selectButton)){
				GetComponent<AudioSource>().clip = selectSound;
				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("bird", 5);
			}
		}
	}
	
	// Must pair with BeginScrollView on every GUI pass. OnGUI has no early return, so each branch
	// reaches this call.
	GUI.EndScrollView();
}

/// <summary>
/// Runs on this MonoBehaviour, so it stops if the object is destroyed first. WaitForSeconds counts
/// scaled game time.
/// </summary>
public IEnumerator LoadLevelAfter(string level, float time) {
  yield return new WaitForSeconds(time);
  Application.LoadLevel(level);
}
}
