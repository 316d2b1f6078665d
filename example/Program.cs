// A console host that does Unity's part for the game's scripts. It holds the scene list, builds each
// scene's objects from the project's components, runs the frames, and turns each typed line into a player's action.
using System;
using System.Collections.Generic;
using System.Linq;
using Soomla.Store.Example;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Seconds per frame: each frame adds this to Time.time, so wait 1.1 runs 55 frames.
    /// </summary>
    const float FrameTime = 0.02f;
    /// <summary>
    /// Tap words for the scene being built. Build clears it first, so the last scene's buttons and
    /// controls stop answering; a word not found here falls back to an active object of that name.
    /// </summary>
    static readonly Dictionary<string, Action> taps = new Dictionary<string, Action>();
    /// <summary>
    /// The playerController from the latest Hero call; it is null until a scene with a hero is
    /// built, and release then does nothing.
    /// </summary>
    static playerController controls;

    /// <summary>
    /// The quit flag set by Application.Quit is checked before each read, as is the end of input.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null) Do(line);
    }

    public static void Start()
    {
        // A name's position is the level index that LoadLevel sends with OnLevelWasLoaded:
        // GamePlay is 5 and SurvivalPlay is 8. Entry 7 is null, so no name maps to it.
        Application.levels = new[] { "init", "Home", "Level_Select", "GameOver", "Win", "GamePlay", "Waves", null, "SurvivalPlay" };
        // LoadLevel calls this to fill each scene, so it must be set before the first LoadLevel
        // below.
        Application.build = Build;
        // Register takes both enemies out of the scene list, so frames do not step them and loads
        // do not destroy them; Instantiate copies them as 1(Clone) and 2(Clone).
        foreach (string tank in new[] { "1", "2" })
        {
            GameObject enemy = new GameObject(tank);
            enemy.AddComponent<EnemyMovement>();
            Resources.Register("prefabs/" + tank, enemy);
        }
        Application.LoadLevel("init");
        // One frame, so the init scene's behaviours run Start and a first Update.
        MonoBehaviour.Frame(FrameTime);
    }

    /// <summary>
    /// The first word picks the command and the second word is its argument; repeated spaces are
    /// dropped, and an empty line or an unknown word does nothing.
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "tap":
                if (taps.TryGetValue(words[1], out Action tap)) tap();
                else if (GameObject.Find(words[1]) is GameObject target) target.SendMessage("OnMouseDown");
                else Console.WriteLine("nothing to tap: " + words[1]);
                break;
            case "release":
                controls?.releaseWalk();
                break;
            case "hit":
                // hit A B: B is found or made on the spot and given a BoxCollider2D if it has no
                // Collider2D. That collider goes to A's OnTriggerEnter2D, so scripts see B's name
                // as col.name, as in hit Hero EnemyBullet.
                GameObject other = GameObject.Find(words[2]) ?? new GameObject(words[2]);
                GameObject.Find(words[1])?.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>() ?? other.AddComponent<BoxCollider2D>());
                break;
            case "wait":
                // Seconds become whole frames: 1.1 / 0.02 = 55 frames, and 0.3 gives 15.
                for (int i = (int)Math.Round(float.Parse(words[1]) / FrameTime); i > 0; i--) MonoBehaviour.Frame(FrameTime);
                break;
            case "yes":
            case "no":
                // The open dialog is cleared before its callback runs, so a dialog that the
                // callback opens stays open for the next yes or no.
                MobileNativeDialog dialog = MobileNativeDialog.open;
                MobileNativeDialog.open = null;
                dialog?.OnComplete(words[0] == "yes" ? MNDialogResult.YES : MNDialogResult.NO);
                break;
            case "back":
                // Frame clears Input.up at its end, so GetKeyUp(Escape) holds only during this one
                // frame.
                Input.up.Add(KeyCode.Escape);
                MonoBehaviour.Frame(FrameTime);
                break;
            case "load":
                Application.LoadLevel(words[1]);
                break;
            case "show":
                foreach (GameObject g in GameObject.scene.Where(g => g.active))
                    Console.WriteLine($"  {g.name} ({g.transform.position.x:0.##}, {g.transform.position.y:0.##}) {g.GetComponent<SpriteRenderer>()?.sprite.name}");
                Console.WriteLine("  saved: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
                break;
        }
    }

    /// <summary>
    /// Names and positions here are what the scripts and tests look up; a scene name with no case
    /// builds nothing.
    /// </summary>
    static void Build(string scene)
    {
        taps.Clear();
        switch (scene)
        {
            case "init":
                Make("initGameData").AddComponent<initGameData>();
                break;
            case "Home":
                GameObject removeAds = Make("double_fight_removead", 0, -100);
                removeAds.AddComponent<MakeAPurchase>();
                GameObject moreGames = Make("com.example.moregames", 0, -200);
                moreGames.AddComponent<MoreGameLink>();
                // initAnimation gets the four buttons in this order: journey at y 100, survival at
                // 0, removeAds, moreGames.
                Make("intro").AddComponent<initAnimation>().obj = new[] { Mode("journey", 100), Mode("survival", 0), removeAds, moreGames };
                Make("banner").AddComponent<start_app>();
                Make("store").AddComponent<iapManager>();
                break;
            case "Level_Select":
                Mode("go", 0);
                break;
            case "GamePlay":
            case "SurvivalPlay":
                GameManager manager = Make("GamePlay").AddComponent<GameManager>();
                manager.heroLife = Make("heroLife", -300, 200, "life_3");
                manager.enemyLife = Make("enemyLife", 300, 200, "enemy_life_3");
                manager.Up = Make("Up", 0, 300);
                manager.Down = Make("Down", 0, -300);
                manager.camera = Make("camera", 0, 0);
                Hero(-300).AddComponent<HeroFireDetector>();
                Make("Enemy", 300).AddComponent<EnemyMovement>();
                GameObject step = Make("step", 0, -100);
                step.AddComponent<MoveDown>();
                step.AddComponent<BoxCollider2D>();
                step.AddComponent<PolygonCollider2D>().enabled = false;
                step.AddComponent<Rigidbody2D>();
                break;
            case "Win":
                Make("YouWin", 0, 100, "YouWin");
                Make("title", 0, -100, "title").AddComponent<GameOverTitle>();
                break;
            case "GameOver":
                GameOverAnimation over = Make("GameOver", 0, 0, "GameOver").AddComponent<GameOverAnimation>();
                over.hero = Make("hero", -300);
                over.e1 = Make("e1", 100);
                over.e2 = Make("e2", 200);
                over.e3 = Make("e3", 300);
                break;
            case "Waves":
                GameCreator creator = Make("GameCreator").AddComponent<GameCreator>();
                creator.LeftSide = Make("LeftSide", -500);
                creator.RightSide = Make("RightSide", 500);
                creator.levelUp = Make("levelUp", 0, 100);
                // levelUp starts inactive, so GameObject.Find misses it until something activates
                // it.
                creator.levelUp.SetActive(false);
                Hero(0);
                break;
        }
    }

    /// <summary>
    /// Every new GameObject joins the scene list. With a sprite name it also gets a SpriteRenderer
    /// holding a blank Sprite named after it, for example life_3 from Sprites/life_3.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, string sprite = null)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y);
        if (sprite != null) g.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/" + sprite);
        return g;
    }

    // A ModeSelect button: a tap calls pressed with the button itself.
    static GameObject Mode(string name, float y)
    {
        GameObject button = Make(name, 0, y);
        ModeSelect mode = button.AddComponent<ModeSelect>();
        taps[name] = () => mode.pressed(button);
        return button;
    }

    // The hero with its shots sprite, and the controls that drive it.
    static GameObject Hero(float x)
    {
        GameObject hero = Make("Hero", x);
        hero.AddComponent<Rigidbody2D>();
        // Build calls this after taps.Clear, so the control taps below stay for the scene, and
        // controls now points at this hero's playerController.
        controls = Make("controls").AddComponent<playerController>();
        controls.hero = hero.AddComponent<MoveForword>();
        controls.hero.Bullets = Make("Bullets", x, 150, "bullet_3");
        taps["left"] = controls.left;
        taps["right"] = controls.right;
        taps["up"] = controls.up;
        taps["fire"] = controls.fire;
        taps["reload"] = controls.reload;
        return hero;
    }
}
