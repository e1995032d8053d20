using UnityEngine;

public class share : MonoBehaviour {
	//Hand the text to the phone's message composer
	public void Share (string text) {
		// Escaping the text keeps spaces, commas and newlines from breaking the sms body.
		Application.OpenURL ("sms:?body=" + System.Uri.EscapeDataString (text));
	}
}
