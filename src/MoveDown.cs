/*
 * When the Hero touches it, this object swaps its box collider for a polygon collider and gets a
 * very high gravity scale so it drops sharply.
 */
using UnityEngine;

public class MoveDown : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.name == "Hero")
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
			gameObject.GetComponent<PolygonCollider2D>().enabled = true;
			Rigidbody2D rb = gameObject.GetComponent<Rigidbody2D>();
			rb.gravityScale = 985;
        }
    }
	
}
