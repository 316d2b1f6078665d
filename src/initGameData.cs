using UnityEngine;

public class initGameData : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Resets the sound flag so Home starts with it false.
		PlayerPrefsX.SetBool ("soundIsPlaying", false);
		// The go button reads the current gun, so a new install starts with the first one.
		if (PlayerPrefs.GetString ("currentGun") == "") {
			PlayerPrefs.SetString ("currentGun", "gun_1");
		}

		Application.LoadLevel ("Home");
	}

}
