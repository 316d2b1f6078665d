using UnityEngine;

public class initGameData : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Resets the sound flag so Home starts with it false.
		PlayerPrefsX.SetBool ("soundIsPlaying", false);

		Application.LoadLevel ("Home");
	}

}
