using UnityEngine;

/// <summary>
/// Script on the bird: swaps its sprite by the chosen bird, and on a contact while flying either
/// lands it on a pole or ends the game.
/// </summary>
public class bird : MonoBehaviour {
	public slingshot slingshot;
	public bool gameOver;
	public float score;
	public float bonus;
	public bool overFlag;
	public bool show;
	public Sprite[] idleSprites;
	public Sprite[] activeSprites;
	public AudioClip aimSound;
	
	void Start () {
		//The tip shows on the first game after the menu only
		show = PlayerPrefs.GetInt ("tipCount") == 0;
		// The count grows on every Start, so every later Start reads non-zero and hides the tip.
		PlayerPrefs.SetInt ("tipCount", PlayerPrefs.GetInt ("tipCount") + 1);
		if (!show) {
			Vector3 position = GameObject.Find ("tip").transform.position;
			position.x = -100;
			GameObject.Find ("tip").transform.position = position;
		}
		//Put the bird on the slingshot
		slingshot.LoadCharacter ();
	}
	
	public void Active () {
		// The index is the bird picked in the shop (0 to 5), so both sprite arrays need six
		// entries in the shop's order.
		GetComponent<SpriteRenderer>().sprite = activeSprites[PlayerPrefs.GetInt ("bird")];
		show = false;
	}
	
	public void Idle () {
		GetComponent<SpriteRenderer>().sprite = idleSprites[PlayerPrefs.GetInt ("bird")];
	}
	
	public void PlayAimSound () {
		GetComponent<AudioSource>().clip = aimSound;
		GetComponent<AudioSource>().Play ();
	}
	
	void OnCollisionEnter2D (Collision2D coll) {
		// Only a flying bird (state 2) lands or misses; contacts in any other state are ignored.
		if (slingshot.GetState () != 2) return;
		if (coll.gameObject.GetComponent<poles>() != null) {
			//Land on the pole: take the poles passed, and move the slingshot onto the pole's top
			bonus = GameObject.Find ("score").transform.position.x - score;
			score = GameObject.Find ("score").transform.position.x;
			Vector3 top = coll.gameObject.transform.position;
			// Centre y plus half the renderer's height is the pole's top.
			top.y = top.y + coll.gameObject.GetComponent<Renderer>().bounds.size.y / 2;
			Vector3 move = top - slingshot.transform.position;
			// One offset moves the slingshot and its three anchors, so the bands and the wait spot
			// keep their places on it.
			slingshot.transform.position = slingshot.transform.position + move;
			slingshot.leftOrigin.position = slingshot.leftOrigin.position + move;
			slingshot.rightOrigin.position = slingshot.rightOrigin.position + move;
			slingshot.waitPos.position = slingshot.waitPos.position + move;
			slingshot.LoadCharacter ();
		}
		else if (!overFlag) {
			//Missed (water or ground): the game is over and the slingshot rewinds the bird
			overFlag = true;
			gameOver = true;
			slingshot.state = 4;
		}
	}
}
