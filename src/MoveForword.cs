/*
 * Moves the hero sideways or upward at GameManager.speed, fires HeroBullet copies and shows the
 * shots left on the Bullets sprite, counting down from three. ResetHero puts the hero back where
 * it first stood and, one second later, marks the duel started and not busy. In wave mode each
 * shot also takes one from GameCreator.numberOfBullets.
 */
using UnityEngine;

public class MoveForword : MonoBehaviour {
	public GameObject Bullets;
	public bool reloading;
	private Vector3 startPosition;
	private int shots = 3;

	void Start () {
		startPosition = transform.position;
		ResetHero ();
	}

	public void ResetHero () {
		transform.position = startPosition;
		Invoke ("StartPlay", 1f);
	}

	void StartPlay () {
		GameManager.startLine = true;
		GameManager.gameStateBusy = false;
	}

	public void walk (float toward) {
		transform.position += new Vector3 (toward * GameManager.speed * Time.deltaTime, 0);
	}

	public void jump () {
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, GameManager.speed);
	}

	public void Fire () {
		GameObject bullet = Instantiate (Resources.Load<GameObject> ("prefabs/HeroBullet"), transform.position, Quaternion.identity);
		bullet.name = "HeroBullet";
		ShowShots (shots - 1);
		// Wave mode runs under a GameCreator with no GameManager.
		if (GameManager.instance == null) {
			GameCreator.numberOfBullets--;
		}
	}

	void ReleaseFire () {
		ShowShots (3);
		reloading = false;
	}

	void ShowShots (int left) {
		shots = left;
		Bullets.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("Sprites/bullet_" + shots, typeof(Sprite)) as Sprite;
	}
}
