/*
 * Holds the state of a hero-versus-enemy duel: static life counts, level kills and flags, plus a
 * persistent singleton owning the life sprites, camera shake and periodic bomb drops. Hit
 * detectors call DecreaseLife or DecreaseEnemyLife, which shake the camera, swap the life sprite,
 * spawn particles and play sounds, then either reset the round or end it. The outcome depends on
 * the "Mode" preference: survival shows a revive screen or the next enemy, journey goes to
 * GameOver or MissionComplete. When scene 4 loads, OnLevelWasLoaded shows the level-complete
 * sprite or offers survival mode once it is first unlocked.
 */
using UnityEngine;
using System.Collections;
using System;



public class GameManager : MonoBehaviour
{
    public static float speed = 600;
    public static bool startLine;
	public static bool gameStateBusy; //jodi busy thake, tahole game play kortasi na.
    public static int HeroLife = 1;
    public static int EnemyLife = 1;
    public static int dotCollected;
    public static int thisLevelKills;
	
    public GameObject heroLife;
    public GameObject enemyLife;
    public GameObject Up;
    public GameObject Down;
    public static GameManager instance;
	
    public GameObject camera;
    /// <summary>
    /// Shake timer set to 1 by shakeScreen and drained by Update at decreaseFactor per second, so a
    /// shake lasts about 0.2 seconds.
    /// </summary>
    float shake;
    float shakeAmount = 5f;
    float decreaseFactor = 5;
    Vector3 twoDShake;
    public static  bool  stopShake;


    void Start()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        // A stored 0 means the key was never set, so a first run starts with level 1 reached.
        if (PlayerPrefs.GetInt("HighLevel") == 0)
        {
            PlayerPrefs.SetInt("HighLevel", 1);
        }
        
        thisLevelKills = 0;
		dotCollected=0;
        gameStateBusy = true;
        startLine = false;
        stopShake = false;
        HeroLife = 3;
        EnemyLife = 3;
        // dropBomb keeps re-invoking itself every 5 seconds for the object's lifetime; it only
        // spawns while gameStateBusy is false.
        Invoke("dropBomb", 1);

    }

    void dropBomb()
    {
        if (!gameStateBusy)
        {
            // Random.Range(1, 3) on ints returns 1 or 2, giving each tick about a half chance of a
            // bomb.
            if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1)
            {
                Instantiate(Resources.Load<GameObject>("prefabs/Bomb"));
            }



        }
        Invoke("dropBomb", 5);

    }

    public void shakeScreen()
    {
        shake = 1;
    }
    void Update()
    {
        if (!stopShake)
        {
            if (shake > 0)
            {
                twoDShake = UnityEngine.Random.insideUnitSphere * shakeAmount;
                // Keeps the camera at z -10 so it stays in front of the 2D scene while shaking.
                twoDShake.z = -10;  //for 2D games
                camera.transform.localPosition = twoDShake;
                shake -= Time.deltaTime * decreaseFactor;

            }
            else if (shake != 0)
            {
                camera.transform.localPosition = new Vector3(0, 0, -10);
                shake = 0f;
            }
        }
    }

    public static void DecreaseLife(GameObject obj)
    {
        instance.shakeScreen();

        HeroLife--;
        // The sprite name follows the remaining lives, e.g. 2 lives load "Sprites/life_2".
        instance.heroLife.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/life_" + HeroLife, typeof(Sprite)) as Sprite;
        Instantiate(Resources.Load<GameObject>("prefabs/Dead Particle"), new Vector3(obj.transform.position.x, obj.transform.position.y, -75), Quaternion.identity);
		
		
		
        Constant.heroHurtSound();

        if (HeroLife <= 0)
        { 
			// The hero is moved far off screen rather than deactivated.
			obj.transform.position = new Vector3(-5000,0,0);

            if (PlayerPrefs.GetString("Mode") == "survival")
            {
                instance.Invoke("CreateRevive", 1);
            }
            else
            {
                AutoFade.LoadLevel("GameOver", 0.5f, 0.5f, Color.black);
            }
			Constant.deadSound();
        }
        else
        {
            obj.GetComponent<MoveForword>().ResetHero();
        }
    }

    public static void DecreaseEnemyLife(GameObject obj)
    {
        instance.shakeScreen();
        EnemyLife--;
        instance.enemyLife.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/enemy_life_" + EnemyLife, typeof(Sprite)) as Sprite;
        Instantiate(Resources.Load<GameObject>("prefabs/Dead Particle"), new Vector3(obj.transform.position.x, obj.transform.position.y, -75), Quaternion.identity);

 
        Constant.enemyHurtSound();
        if (EnemyLife <= 0)
        {
            thisLevelKills++;
            // The stored "highKill" record only counts survival kills.
            if (thisLevelKills > PlayerPrefs.GetInt("highKill") && PlayerPrefs.GetString("Mode") == "survival")
            {
                PlayerPrefs.SetInt("highKill", thisLevelKills);
            }
            obj.transform.gameObject.active = false;
            if (PlayerPrefs.GetString("Mode") == "survival")
            {
             
                obj.GetComponent<EnemyMovement>().ProduceNext();

            }
            else
            {
                MissionComplete();
 			  Constant.deadSound();
            }
        }
        else
        {
           // A surviving enemy answers the hit by setting doubleFire to 3 and firing.
           obj.GetComponent<EnemyMovement>().doubleFire = 3;
		     obj.GetComponent<EnemyMovement>().EnemyDoubleFire();
            
        }
    }

    void CreateRevive()
    {
        Instantiate(Resources.Load<GameObject>("prefabs/Revive_BG"));
    }
    public static void MissionComplete()
    {
        stopShake = true;
        instance.shake = 0;
        // HighLevel is capped at 8; ModeSelect unlocks survival once it reaches 8.
        if (PlayerPrefs.GetInt("HighLevel") < 8)
        {
            PlayerPrefs.SetInt("HighLevel", PlayerPrefs.GetInt("HighLevel") + 1);
        }
        startLine = false;
        AutoFade.LoadLevel("Win", 0.5f, 0.5f, Color.black);
    }
    IEnumerator GameOver()
    {
        
		stopShake = true;
		instance.shake = 0;
        yield return new WaitForSeconds(2);
        Application.LoadLevel("GameOver");
    }

    void OnLevelWasLoaded(int level)
    {

		if (level == 4)
		{	
		   // Below 8, or with survival already unlocked, the win screen shows "Level_Complete";
		   // otherwise the gameplay object is removed and the player is asked to try survival
		   // mode.
		   if (PlayerPrefs.GetInt("HighLevel") < 8 || PlayerPrefsX.GetBool("survivalUnlocked"))
		   {
                GameObject.Find("YouWin").GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/Level_Complete", typeof (Sprite)) as Sprite;
			    if (level != 5 && level != 8)
			    {
				   Invoke("_destroy", 0.1f);
			    }
			    }else{
				Destroy(GameObject.Find("GamePlay")); 
				MobileNativeDialog dialog = new MobileNativeDialog("Achievement","You have unlocked Survival Mode. Want to play now?");
				dialog.OnComplete += onDialogClose;
			}

		}
		else if (level != 5 && level != 8)
		{
			Invoke("_destroy", 0.1f);
		}
    }
	
    public static void onDialogClose(MNDialogResult result) 
    {
                //parsing result 
        switch(result) {
            // Marks survival unlocked so the offer is not repeated, loads SurvivalPlay and
            // destroys this manager so a fresh one starts there.
            case MNDialogResult.YES:
                PlayerPrefs.SetString("Mode", "survival");
				PlayerPrefsX.SetBool("survivalUnlocked",true);
				AutoFade.LoadLevel("SurvivalPlay", 0.5f,0.5f, Color.black);
				Destroy(instance.gameObject);
                break;
            case MNDialogResult.NO:
                break;
        }

    }

    void _destroy()
    {
        Destroy(gameObject);
    }



}
