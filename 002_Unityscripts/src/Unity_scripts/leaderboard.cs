using UnityEngine;

public class leaderboard : MonoBehaviour {
	void Update () {
		//gameOver moves this object to x = 1 to show the leaderboard
		if (transform.position.x == 1) {
			// The object is parked back at x = -100 after showing, so the UI opens once per move
			// to x = 1.
			Social.ShowLeaderboardUI ();
			Vector3 position = transform.position;
			position.x = -100;
			transform.position = position;
		}
	}
}
