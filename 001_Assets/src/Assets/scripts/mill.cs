using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class mill : MonoBehaviour {
	
	public mill () {
	}
	
	void Start () {
	}

	void Update () {
		transform.Rotate(new Vector3(0,0,Time.deltaTime*20));
	}
}
