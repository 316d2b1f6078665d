/*
 * When clicked, opens the store page for the app id given by this object's name.
 */
using UnityEngine;

public class MoreGameLink : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id="+gameObject.name);
	}
	
}
