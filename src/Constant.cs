using UnityEngine;

public class Constant {

	public static void heroHurtSound () {
		play ("heroHurt");
	}

	public static void enemyHurtSound () {
		play ("enemyHurt");
	}

	public static void deadSound () {
		play ("dead");
	}

	static void play (string clip) {
		AudioSource.PlayClipAtPoint (Resources.Load ("Sounds/" + clip, typeof(AudioClip)) as AudioClip, Vector3.zero);
	}

	// The bought item is saved under its id, the key that start_app and MakeAPurchase read.
	public static void saveIAP (string itemId) {
		PlayerPrefsX.SetBool (itemId, true);
	}
}
