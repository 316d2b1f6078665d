/*
 * Turns UI button calls into hero actions. Left and right set a direction that Update applies
 * every frame until releaseWalk, while jump, fire and reload go straight to the hero. Every action
 * except releaseWalk is ignored while GameManager.gameStateBusy is set.
 */
using UnityEngine;

public class playerController : MonoBehaviour {
	public MoveForword hero;
	private bool idle= true;
	private float toward=1f;
	public void left(){
		if (!GameManager.gameStateBusy) {
			toward = -1f;
			idle = false;
		}
	}
	public void releaseWalk(){
		toward =0f;
		idle = true;
	}
	public void right(){
		if (!GameManager.gameStateBusy) {	
			toward = 1f;
			idle = false;
		}
	}
	public void up(){
		if (!GameManager.gameStateBusy) {	
			hero.jump();
		}
	}
	public void fire(){
		if (!GameManager.gameStateBusy) {
			if(hero.Bullets.GetComponent<SpriteRenderer>().sprite.name!="bullet_0"){
			hero.Fire();
			}
		}
	}
	public void reload(){
		if (!GameManager.gameStateBusy) {
			// Setting reloading before the delayed ReleaseFire call blocks further reloads within
			// that 0.1 s; a bullet_3 sprite also blocks reload.
			if(hero.Bullets.GetComponent<SpriteRenderer>().sprite.name!="bullet_3"&&!hero.reloading){
				hero.reloading=true;
				hero.Invoke("ReleaseFire",0.1f);
			}
		
		}
	}
	void Update(){
		if (!idle) {
			hero.walk(toward);
		}
	}




}
