/*
 * Runs a level-based wave mode: static counters track enemies alive, killed and still to spawn,
 * bullets and lives, and one persistent instance spawns tanks and advances levels. Start sets the
 * counters and schedules SpawnEnemy, which re-invokes itself every 3 or 4 seconds until the wave's
 * quota is spent. Each enemy leaving play goes through KillThisEnemy or SaveThisEnemy, which then
 * call CheckGameSuccess to either end the game after two seconds or call LevelUp. LevelUp rebuilds
 * the counters and restarts spawning. The static helpers reach the scene through instance, so
 * Start must have run first.
 */
using UnityEngine;
using System.Collections;


public class GameCreator : MonoBehaviour
{
    public GameObject LeftSide;
    public GameObject RightSide;
    public GameObject levelUp;
    public static int numberOfKilledEnemy;
    /// <summary>
    /// Unlike numberOfKilledEnemy, this is never reset by LevelUp, so it is the running score
    /// compared against the stored "Highest".
    /// </summary>
    public static int numberOfTotalKilledEnemy;
    public static int numberOfLiveEnemy;
    /// <summary>
    /// Read by GameOverTitle to load the sprite named after it: 1 when lives run out, 2 when
    /// bullets run out with enemies still alive.
    /// </summary>
    public static int gameoverType;
    public static GameCreator instance;
    /// <summary>
    /// SpawnEnemy counts this down, so during a wave it means enemies still to spawn, not the wave
    /// size.
    /// </summary>
    public static int numberOfEnemy = 3;
    public static int numberOfBullets = 6;
    public static int currentLevel = 1;
    public static int Life = 2;
    private float tankNumber = 1;
    public static void KillThisEnemy(GameObject obj)
    {
        
        numberOfLiveEnemy--;
        numberOfKilledEnemy++;
        numberOfTotalKilledEnemy++;
        if (PlayerPrefs.GetInt("Highest") < numberOfTotalKilledEnemy)
        {
            PlayerPrefs.SetInt("Highest", numberOfTotalKilledEnemy);
        }
       
        Instantiate(Resources.Load<GameObject>("prefabs/Explosion"), new Vector3(obj.transform.position.x, obj.transform.position.y, -75), Quaternion.Euler(270, 0, 0));

        Destroy(obj);
        CheckGameSuccess();
    }
    public static void SaveThisEnemy(GameObject obj)
    {

        numberOfLiveEnemy--;
        Destroy(obj);
        CheckGameSuccess();
    }
    public static void DecreaseLife(GameObject obj)
    {
        Life--;
        Instantiate(Resources.Load<GameObject>("prefabs/Explosion"), new Vector3(obj.transform.position.x, obj.transform.position.y, -75), Quaternion.Euler(270, 0, 0));


        if (Life == 0)
        {
            obj.active = false;
			gameoverType=1;
			instance.StartCoroutine("GameWin");

        }
        else
        {
			obj.GetComponent<MoveForword>().ResetHero();
        }

    }

    public static void CheckGameSuccess()
    {

        // The bullet check comes first, so the game is lost as soon as bullets reach 0 while any
        // enemy is still alive.
        if (numberOfBullets == 0 && numberOfLiveEnemy > 0)
        {
            gameoverType = 2;
            instance.StartCoroutine("GameWin");
        }
        else if (numberOfLiveEnemy == 0)
        {
                    instance.LevelUp();
        }

    }

    IEnumerator GameWin()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Win");
    }

    public void LevelUp()
    {
       
        levelUp.SetActive(true);

        currentLevel++;
        // Each level adds one enemy and gets twice as many bullets, e.g. level 2 gives 4 enemies
        // and 8 bullets.
        numberOfEnemy = 3 + currentLevel-1;

        numberOfKilledEnemy = 0;
        numberOfBullets = numberOfEnemy*2;
        numberOfLiveEnemy = numberOfEnemy;

        // Spawning restarts after 5 seconds, while the level-up banner hides after 2.
        instance.Invoke("SpawnEnemy", 5);
        Invoke("HideLevelUp", 2);
    }
    void Start()
    {
        // Only the first instance survives scene loads; later copies destroy themselves.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            currentLevel = 1;
            Life = 3;
            numberOfEnemy = 3;
            numberOfTotalKilledEnemy = numberOfKilledEnemy = 0;
            numberOfBullets = numberOfEnemy*2;
            numberOfLiveEnemy = numberOfEnemy;
            Invoke("SpawnEnemy", 3);
        }
    }

    void HideLevelUp()
    {
        levelUp.SetActive(false);
    }

    void OnLevelWasLoaded(int level)
    {
        // Scenes 3 and 0 tear down the persistent object after 0.1 seconds.
        if (level == 3 || level == 0)
        {
            Invoke("_destroy", 0.1f);
        }
    }

    void _destroy()
    {
        Destroy(gameObject);
    }

    void SpawnEnemy()
    {
        if (numberOfEnemy > 0)
        {
            numberOfEnemy--;
            if (currentLevel <= 3)
            {
                // The int overload of Random.Range excludes its upper bound, so level 3 picks
                // prefab 1 or 2, and later levels do the same.
                tankNumber = Mathf.Floor(Random.Range(1, currentLevel));
            }
            else
            {
                tankNumber = Mathf.Floor(Random.Range(1, 3));
            }

            GameObject enemy;
            // Yields 1 or 2, so each side gets about half the spawns.
            if (Mathf.Floor(Random.Range(1, 3)) == 1)
            {
                enemy = Instantiate(Resources.Load<GameObject>("prefabs/" + tankNumber), LeftSide.transform.position
                    , transform.rotation);

            }
            else
            {
                enemy = Instantiate(Resources.Load<GameObject>("prefabs/" + tankNumber), RightSide.transform.position
                    , transform.rotation);
            }
            enemy.GetComponent<EnemyMovement>().speedX = 100f;

        }
        if (numberOfEnemy > 0)
            Invoke("SpawnEnemy", Random.Range(3, 5));
    }

}
