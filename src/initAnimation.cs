/*
 * Each object in obj is shifted 640 units down for Up, or up for Down, and hidden at start. After
 * 0.5 s the objects are revealed one at a time, 0.2 s apart. Each revealed object waits 0.1 s and
 * then moves back 640 units in a one-second bouncing iTween, which ends at its starting position.
 */
using UnityEngine;
using System.Collections;

public class initAnimation : MonoBehaviour {
	public GameObject[] obj;
	public enum AnimationType
	{
		Up,
		Down,
	}

	public AnimationType current;
	/// <summary>
	/// Index of the next object to reveal; animate advances it once per call.
	/// </summary>
	private int index;

	// Use this for initialization
	void Start () {
		foreach (GameObject temp in obj) {
			if (current==AnimationType.Up) {
				temp.transform.position=new Vector3(temp.transform.position.x, temp.transform.position.y - 640, temp.transform.position.z);
			}else if (current==AnimationType.Down) {
				temp.transform.position=new Vector3(temp.transform.position.x, temp.transform.position.y + 640, temp.transform.position.z);
			}
			temp.active=false;
		}
		if (obj.Length>0) {
			Invoke("animate",0.5f);
		}
	}
	
	void animate () {
		if (index < obj.Length) {
			obj[index].active=true;
			StartCoroutine(completeThis(obj[index]));
			index++;
			Invoke("animate",0.2f);
		}
	}



	IEnumerator completeThis(GameObject temp)
	{
		
		yield return new WaitForSeconds(0.1f);

		if(current==AnimationType.Up){
			iTween.MoveBy(temp, iTween.Hash("y", 640, "easetype", "easeOutBounce", "time", 1f));
		}else if(current==AnimationType.Down){
			iTween.MoveBy(temp, iTween.Hash("y", -640, "easetype", "easeOutBounce", "time", 1f));
		}




	}
}
