/*
 * Shows the game-over title sprite named by GameCreator.gameoverType, such as "Sprites/2".
 */
using UnityEngine;

public class GameOverTitle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/"+GameCreator.gameoverType, typeof(Sprite)) as Sprite;
	}
}
