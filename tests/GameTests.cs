/*
 * Plays the game through Host.Do, one typed command at a time, and checks the printed lines, the
 * scene objects and PlayerPrefs. The scene list and the saved prefs are static, so the constructor
 * resets them before every test: it captures Console output, destroys every object, clears the
 * prefs and the purchase handler, unsets quit and calls Host.Start. Duel is the shared setup for a
 * fight: it saves Mode and a current gun, then loads Level_Select and taps go.
 */
using System;
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The game, played through the host; one class, since the game's state is static.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    // A new install: nothing saved, nothing in the scene.
    public GameTests()
    {
        Console.SetOut(output);
        // ToArray is needed because Destroy removes each object from the list being walked;
        // objects marked kept go too, since Destroy does not look at that mark.
        foreach (GameObject g in GameObject.scene.ToArray()) UnityEngine.Object.Destroy(g);
        PlayerPrefs.saved.Clear();
        StoreEvents.OnMarketPurchase = null;
        Application.quit = false;
        Host.Start();
    }

    /// <summary>
    /// The whole captured output comes back, not only the new lines, so a Contains check can also
    /// match text printed by earlier commands.
    /// </summary>
    string Do(params string[] lines)
    {
        foreach (string line in lines) Host.Do(line);
        return output.ToString();
    }

    /// <summary>
    /// Unlike GameObject.Find, this also sees inactive objects, and with several of one name it
    /// takes the one added last.
    /// </summary>
    static GameObject Obj(string name) => GameObject.scene.Last(g => g.name == name);

    static string Sprite(string name) => Obj(name).GetComponent<SpriteRenderer>().sprite.name;

    // A duel in the given mode, once the hero is ready.
    string Duel(string mode = "journey")
    {
        PlayerPrefs.SetString("Mode", mode);
        PlayerPrefs.SetString("currentGun", "gun_8");
        // wait 0.2 is 10 frames and wait 1.1 is 55, which is past the hero's one-second start
        // delay.
        return Do("load Level_Select", "wait 0.2", "tap go", "wait 1.1");
    }

    [Fact]
    public void BootClearsTheSoundFlagAndOpensHome()
    {
        PlayerPrefsX.SetBool("soundIsPlaying", true);
        Assert.Contains("scene init\nscene Home", Do("load init", "wait 0.1"));
        Assert.False(PlayerPrefsX.GetBool("soundIsPlaying"));
        Assert.Equal("gun_1", PlayerPrefs.GetString("currentGun"));
    }

    [Fact]
    public void HomeIntroShowsTheButtonsOneByOneAndMovesThemBack()
    {
        Do("wait 0.4");
        // At 0.4 s journey exists at y -540 but is inactive, so Obj finds it and Find does not.
        Assert.Equal(-540, Obj("journey").transform.position.y);
        Assert.Null(GameObject.Find("journey"));
        Do("wait 0.2");
        Assert.NotNull(GameObject.Find("journey"));
        Assert.Null(GameObject.Find("survival"));
        Do("wait 2");
        Assert.Equal(-200, GameObject.Find("com.example.moregames").transform.position.y);
    }

    [Fact]
    public void RemoveAdsIsAnsweredUnpaidAndBackQuits()
    {
        string said = Do("wait 2.5", "tap double_fight_removead");
        Assert.Contains("banner AUTOMATIC at BOTTOM", said);
        Assert.Contains("store: double_fight_removead not bought, unpaid", said);
        Assert.False(PlayerPrefsX.GetBool("double_fight_removead"));
        Assert.EndsWith("quit\n", Do("back"));
    }

    [Fact]
    public void AStoreErrorShowsTheNativeMessage()
    {
        new GameObject("no_such_item").AddComponent<Soomla.Store.Example.MakeAPurchase>();
        Assert.Contains("message Error In-App-Purchase: No item with id no_such_item", Do("wait 0.1", "tap no_such_item"));
    }

    [Fact]
    public void AMarketPurchaseIsSavedOnceAndTakesTheBannerAndButtonAway()
    {
        Do("wait 0.1", "load Home", "wait 0.1");
        StoreEvents.OnMarketPurchase(new PurchasableVirtualItem("double_fight_removead"), "", null);
        string said = Do("load Home", "wait 0.1");
        Assert.Single(said.Split('\n'), line => line == "============ double_fight_removead");
        Assert.DoesNotContain("banner", said.Substring(said.LastIndexOf("scene Home")));
        Assert.DoesNotContain(GameObject.scene, g => g.name == "double_fight_removead");
    }

    [Fact]
    public void MoreGamesOpensTheStorePageOfTheObjectsName()
    {
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.moregames", Do("wait 2.5", "tap com.example.moregames"));
    }

    [Fact]
    public void ModeSelectLocksSurvivalUntilLevelEight()
    {
        Assert.DoesNotContain("scene Level_Select", Do("tap survival"));
        Assert.Contains("message Locked", output.ToString());
        Assert.Contains("scene Level_Select", Do("tap journey"));
        Assert.Equal("journey", PlayerPrefs.GetString("Mode"));
        PlayerPrefs.SetInt("HighLevel", 8);
        Do("load Home", "tap survival");
        Assert.Equal("survival", PlayerPrefs.GetString("Mode"));
        Assert.Contains("scene SurvivalPlay", Do("tap go", "yes"));
    }

    [Fact]
    public void GoAsksToUpgradeAnObsoleteGun()
    {
        PlayerPrefs.SetInt("HighLevel", 2);
        PlayerPrefs.SetString("Mode", "journey");
        Assert.Contains("dialog Upgrade Gun", Do("load Level_Select", "tap go"));
        Assert.DoesNotContain("scene GamePlay", Do("no"));
        Assert.Contains("scene GamePlay", Do("tap go", "yes"));
    }

    [Fact]
    public void ControlsDriveTheHeroOnlyWhenTheGameIsNotBusy()
    {
        PlayerPrefs.SetString("Mode", "journey");
        Do("load Level_Select", "tap go", "wait 0.1", "tap right", "wait 0.5");
        // At about 0.6 s the hero's one-second start delay has not passed, so right moves nothing
        // and x stays at -300.
        Assert.Equal(-300, Obj("Hero").transform.position.x);
        Do("wait 0.5", "tap right", "wait 0.5", "release", "wait 0.5", "tap up");
        // From 1.1 s the hero walks right for 0.5 s, which is 25 frames of 0.02 s, and ends at 0.
        // That is 300 units in 0.5 s, a GameManager.speed of 600, the same as the jump's upward
        // velocity.
        Assert.Equal(0, Obj("Hero").transform.position.x, 1);
        Assert.Equal(600f, Obj("Hero").GetComponent<Rigidbody2D>().velocity.y);
        Do("tap fire", "tap fire", "tap fire", "tap fire");
        // Three shots per load: the fourth fire adds no bullet, and a reload followed by 0.2 s of
        // waiting shows bullet_3 again.
        Assert.Equal(3, GameObject.scene.Count(g => g.name == "HeroBullet"));
        Do("tap reload", "wait 0.2");
        Assert.Equal("bullet_3", Sprite("Bullets"));
    }

    [Fact]
    public void AHitHeroLosesALifeAndPlaysOnUntilGameOver()
    {
        Duel();
        Assert.Contains("sound heroHurt", Do("tap right", "wait 0.2", "release", "hit Hero EnemyBullet"));
        Assert.Equal("life_2", Sprite("heroLife"));
        Assert.Equal(-300, Obj("Hero").transform.position.x);
        // The hit puts the hero back at -300 and leaves the game busy until StartPlay clears the
        // flag one second later.
        Assert.True(GameManager.gameStateBusy);
        Do("wait 1.1");
        Assert.False(GameManager.gameStateBusy);
        // Three hits in all, each after the one-second recovery, end in GameOver.
        Assert.Contains("scene GameOver", Do("hit Hero EnemyBullet", "wait 1.1", "hit Hero EnemyBullet"));
    }

    [Fact]
    public void AHitEnemyFiresBackUntilTheLevelIsWon()
    {
        Duel();
        Do("hit Enemy HeroBullet", "wait 1");
        Assert.Equal("enemy_life_2", Sprite("enemyLife"));
        Assert.Equal(3, GameObject.scene.Count(g => g.name == "EnemyBullet"));
        Assert.Contains("scene Win", Do("hit Enemy HeroBullet", "hit Enemy HeroBullet", "wait 0.2"));
        Assert.Equal(2, PlayerPrefs.GetInt("HighLevel"));
        Assert.Equal("Level_Complete", Sprite("YouWin"));
    }

    [Fact]
    public void WinningAtLevelEightOpensSurvival()
    {
        PlayerPrefs.SetInt("HighLevel", 8);
        Duel();
        Assert.Contains("dialog Achievement", Do("hit Enemy HeroBullet", "hit Enemy HeroBullet", "hit Enemy HeroBullet"));
        Assert.Contains("scene SurvivalPlay", Do("yes"));
        Assert.True(PlayerPrefsX.GetBool("survivalUnlocked"));
        Duel();
        Do("hit Enemy HeroBullet", "hit Enemy HeroBullet", "hit Enemy HeroBullet", "wait 0.2");
        Assert.Equal("Level_Complete", Sprite("YouWin"));
    }

    [Fact]
    public void SurvivalCountsKillsBringsTheNextEnemyAndRevive()
    {
        Duel("survival");
        Do("hit Enemy HeroBullet", "hit Enemy HeroBullet", "hit Enemy HeroBullet");
        Assert.Equal(1, PlayerPrefs.GetInt("highKill"));
        // After the third hit the enemy comes back with full lives (enemy_life_3). Three hero hits
        // later, a revive screen is cloned into the scene as Revive_BG(Clone).
        Assert.Equal("enemy_life_3", Sprite("enemyLife"));
        Do("hit Hero EnemyBullet", "wait 1.1", "hit Hero EnemyBullet", "wait 1.1", "hit Hero EnemyBullet", "wait 1.1");
        Assert.NotNull(GameObject.Find("Revive_BG(Clone)"));
    }

    [Fact]
    public void GameOverMovesTheHeroThenShowsTheEgg()
    {
        Do("load GameOver", "wait 1");
        Assert.Null(GameObject.Find("e1"));
        Do("wait 1.1");
        Assert.Equal(3, Obj("hero").transform.position.x, 1);
        Assert.NotNull(GameObject.Find("e3"));
        Assert.Equal("egg", Sprite("GameOver"));
    }

    [Fact]
    public void TheStepFallsOnlyUnderTheHero()
    {
        Duel();
        GameObject step = Obj("step");
        Do("hit step EnemyBullet");
        Assert.True(step.GetComponent<BoxCollider2D>().enabled);
        Do("hit step Hero");
        Assert.True(step.GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal(985, step.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void AWaveKilledLevelsUp()
    {
        Do("load Waves", "wait 3.1");
        // 1(Clone) is a copy of the registered prefabs/1 enemy. After 3.1 s it sits 490 to 500
        // from the centre, beside LeftSide (-500) or RightSide (500).
        Assert.InRange(Math.Abs(Obj("1(Clone)").transform.position.x), 490, 500);
        Do("hit 1(Clone) HeroBullet", "wait 4.1", "hit 1(Clone) HeroBullet", "wait 4.1", "hit 1(Clone) HeroBullet");
        Assert.Equal(3, PlayerPrefs.GetInt("Highest"));
        Assert.NotNull(GameObject.Find("levelUp"));
        Do("wait 2.1");
        Assert.Null(GameObject.Find("levelUp"));
    }

    [Fact]
    public void AWaveEndsWhenTheShotsAreOutAndEnemiesCross()
    {
        // After the six shots, 16 s of frames pass and the wave ends in Win.
        Do("load Waves", "wait 1.1", "tap fire", "tap fire", "tap fire", "tap reload", "wait 0.2", "tap fire", "tap fire", "tap fire");
        Assert.Contains("scene Win", Do("wait 16"));
        Assert.Equal("2", Sprite("title"));
    }

    [Fact]
    public void AWaveEndsWhenTheHeroLosesItsLives()
    {
        Do("load Waves", "wait 3.1", "hit 1(Clone) Hero", "hit 1(Clone) Hero");
        Assert.NotNull(GameObject.Find("Hero"));
        // Two touches leave the hero in the scene; the third ends the wave after 2.1 s.
        Assert.Contains("scene Win", Do("hit 1(Clone) Hero", "wait 2.1"));
        Assert.Equal("1", Sprite("title"));
    }
}
