/*
 * Plays the game-over scene: hides three objects, slides the hero to x 3 with an elastic ease over
 * two seconds, then shows them again and switches this object's sprite to the egg.
 */
using UnityEngine;

public class GameOverAnimation : MonoBehaviour {
	public GameObject hero;
	public GameObject e1;
	public GameObject e2;
	public GameObject e3;
	// Use this for initialization
	void Start () {
		e1.SetActive(false);
		e2.SetActive(false);
		e3.SetActive(false);
		iTween.MoveTo(hero, iTween.Hash("x", 3f , "easetype", "easeInElastic", "time", 2f));
	  Invoke("ChangeSprite",2);
	}
	
	void ChangeSprite()
	{
		e1.SetActive(true);
	   e2.SetActive(true);
	   e3.SetActive(true);
		gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/egg", typeof(Sprite)) as Sprite;
	}
}
