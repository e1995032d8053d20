/*
 * Scrolls a background tree sideways by a thousandth of the bird's horizontal velocity each frame,
 * but only while the pause object sits at x = -100. Once the tree is four screen widths left of
 * the view, it calls SetTrees on _gameSetup and destroys itself.
 */
using UnityEngine;

public class trees : MonoBehaviour {

	float speedReduction = 1000;
	float sizeX;

	public void Start () {
		sizeX = GetComponent<Renderer>().bounds.size.x;
	}
	
	public void Update () {
		if(GameObject.Find ("pause").transform.position.x == -100){
			transform.position = new Vector3(transform.position.x + GameObject.Find ("bird").GetComponent<Rigidbody2D>().velocity.x / speedReduction, transform.position.y, transform.position.z);
		}
		
		if(transform.position.x < Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width * 4, 0, 0)).x){
			GameObject.Find ("_gameSetup").SendMessage ("SetTrees", 1);
			Destroy (gameObject);
		}
	}
}
