using UnityEngine;

public class poles : MonoBehaviour {
	public bool scoreFlag=false;
	public bool flag2=false;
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
			scoreFlag=true;flag2=false;
		}
		
		if(GameObject.Find("bird").transform.position.x<transform.position.x+0.5f && scoreFlag && !flag2){
			scorePosition=GameObject.Find("score").transform.position;
			scorePosition.x=GameObject.Find("score").transform.position.x-1;
			GameObject.Find("score").transform.position=scorePosition;
			flag2=true;scoreFlag=false;
		}
		
		if(transform.position.x<Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width*4,0,0)).x){ 
		GameObject.Find("_gameSetup").SendMessage("SetPoles",1);
		Destroy(gameObject);
		}
	}
}
