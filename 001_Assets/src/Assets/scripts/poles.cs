/*
 * The score is stored as the x position of the object named "score". It is nudged +1 when the bird
 * passes 0.5 units right of this pole and -1 if the bird returns left of that line. The two flags
 * alternate so each direction counts once per crossing. Poles far off-screen send SetPoles(1) and
 * destroy themselves.
 */
using UnityEngine;

public class poles : MonoBehaviour {
	public bool scoreFlag=false;
	public bool scoreBackFlag=false;
	private float sizeX;
	
	void Start () {
		sizeX=GetComponent<Renderer>().bounds.size.x;
	}

	void Update () {
		Vector3 scorePosition;
		
		if(GameObject.Find("bird").transform.position.x>transform.position.x+0.5f && !scoreFlag){
			scorePosition=GameObject.Find("score").transform.position;
			scorePosition.x=GameObject.Find("score").transform.position.x+1;
			GameObject.Find("score").transform.position=scorePosition;
			scoreFlag=true;scoreBackFlag=false;
		}
		
		// This fires only after a forward crossing has counted, undoing it.
		if(GameObject.Find("bird").transform.position.x<transform.position.x+0.5f && scoreFlag && !scoreBackFlag){
			scorePosition=GameObject.Find("score").transform.position;
			scorePosition.x=GameObject.Find("score").transform.position.x-1;
			GameObject.Find("score").transform.position=scorePosition;
			scoreBackFlag=true;scoreFlag=false;
		}
		
		if(transform.position.x<Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width*4,0,0)).x){ 
		GameObject.Find("_gameSetup").SendMessage("SetPoles",1);
		Destroy(gameObject);
		}
	}
}
