/*
 * Moves an enemy sideways by speedX each frame and handles its hits in one of two modes, chosen by
 * whether GameManager.instance is null. In the duel it shoots every 3 seconds once the game is
 * started and not busy, and a HeroBullet costs an enemy life. In wave mode it walks toward
 * GameCreator's far side and is saved on crossing it; a HeroBullet kills it, and touching the Hero
 * costs a life.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {
	public float speedX;
	public int doubleFire;
	private Vector3 startPosition;
	private float toward = -1f;

	void Start () {
		startPosition = transform.position;
		if (waves ()) {
			toward = transform.position.x < GameCreator.instance.RightSide.transform.position.x ? 1f : -1f;
		}
		Invoke ("AutoFire", 3);
	}

	// Wave mode runs under a GameCreator with no GameManager.
	bool waves () {
		return GameManager.instance == null;
	}

	void Update () {
		transform.position += new Vector3 (toward * speedX * Time.deltaTime, 0);
		if (waves ()) {
			GameObject farSide = toward > 0 ? GameCreator.instance.RightSide : GameCreator.instance.LeftSide;
			// Past the far side: heading right toward 500 at x 505 gives (505 - 500) × 1 = 5 > 0.
			if ((transform.position.x - farSide.transform.position.x) * toward > 0) {
				GameCreator.SaveThisEnemy (gameObject);
			}
		}
	}

	void AutoFire () {
		if (!waves () && GameManager.startLine && !GameManager.gameStateBusy) {
			Shoot ();
		}
		Invoke ("AutoFire", 3);
	}

	public void EnemyDoubleFire () {
		if (doubleFire > 0) {
			doubleFire--;
			Shoot ();
			Invoke ("EnemyDoubleFire", 0.3f);
		}
	}

	void Shoot () {
		GameObject bullet = Instantiate (Resources.Load<GameObject> ("prefabs/EnemyBullet"), transform.position, Quaternion.identity);
		bullet.name = "EnemyBullet";
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.name == "HeroBullet") {
			if (waves ()) {
				GameCreator.KillThisEnemy (gameObject);
			} else {
				GameManager.DecreaseEnemyLife (gameObject);
			}
		} else if (col.name == "Hero" && waves ()) {
			GameCreator.DecreaseLife (col.gameObject);
		}
	}

	// Survival: the next enemy comes where this one started, with full lives.
	public void ProduceNext () {
		GameManager.EnemyLife = 3;
		GameManager.instance.enemyLife.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("Sprites/enemy_life_3", typeof(Sprite)) as Sprite;
		transform.position = startPosition;
		gameObject.active = true;
	}
}
