/*
 * Costs the hero a life when a collider named EnemyBullet enters, first setting gameStateBusy so
 * bomb drops pause.
 */
using UnityEngine;

public class HeroFireDetector : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
    {

        if (col.name == "EnemyBullet")
        {
            // kill the hero
            GameManager.gameStateBusy = true;
            GameManager.DecreaseLife(gameObject);
        }
    }
}
