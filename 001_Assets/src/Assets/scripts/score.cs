/*
 * Once the slingshot reaches state 1 and until game over, OnGUI draws bird.score and a rising
 * "+bonus" label. It centres scoreCircle under the camera while shown and parks it at x=-100
 * otherwise.
 */
using UnityEngine;

public class score : MonoBehaviour {
	public bird bird;
	public bool showFlag;
	private Rect scorePos;
	private Rect bonusPos;
	public GUISkin skin;
	
	void Start () {
		scorePos=new Rect(Screen.width/2-Screen.width/8,Screen.height/10,Screen.width/4,Screen.height/4);
		bonusPos=new Rect(scorePos.x,scorePos.y+Screen.height/10,scorePos.width,scorePos.height);
	}
	
	void Update () {
		// showFlag stays true after it is first set.
		if(bird.slingshot.state==1) showFlag=true;
	}
	
	void OnGUI () {
		GUI.skin=skin;
		
		Vector3 circlePosition;
	
		if(!bird.gameOver && showFlag){
		circlePosition=GameObject.Find("scoreCircle").transform.position;
		circlePosition.x=Camera.main.transform.position.x;
		GameObject.Find("scoreCircle").transform.position=circlePosition;
		
		skin.label.fontSize=Screen.height/20;
		skin.label.alignment=TextAnchor.MiddleCenter;
		skin.label.normal.textColor=new Color(1,1,1,1);
		
		GUI.Label(scorePos,""+bird.score);
		
		
		// The bonus label climbs width*deltaTime/10 pixels per frame until it passes the score
		// row. Then the bonus is zeroed and the label reset. At 800x600 that is 80 pixels per
		// second across 60 pixels, about 0.75 seconds.
		if(bird.bonus>0 && bonusPos.y>=scorePos.y){
		skin.label.fontSize=Screen.height/24;
		skin.label.alignment=TextAnchor.MiddleCenter;
		skin.label.normal.textColor=new Color(0.1922f,0.604f,0.9921f,1);
		GUI.Label(bonusPos,"+"+bird.bonus);
		bonusPos.y=bonusPos.y-Screen.width*Time.deltaTime/10f;
		}
		
		else {bird.bonus=0;bonusPos.y=scorePos.y+Screen.height/10;}
		
		}
		else {
		circlePosition=GameObject.Find("scoreCircle").transform.position;
		circlePosition.x=-100;
		GameObject.Find("scoreCircle").transform.position=circlePosition;}
	}
}
