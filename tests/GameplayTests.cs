/*
 * Drives the gameplay scene the way the menu opens it, then sets GameManager fields, calls its
 * button handlers or sends trigger messages. Each test checks panels, time scale, saved progress,
 * and the ad or Android lines captured from the console. Game.Wait advances in 0.1 s frames, so
 * Wait(0.6) is six frames.
 */
using UnityEngine;
using Xunit;

public class GameplayTests
{
    // Plays the level as the menu launches it, up to its first frame.
    static GameManager Play(int level)
    {
        // Game.Load(1) wipes saved values and opens the menu, and levelselection then asks for
        // scene 2. The two frames of Wait(0.2) carry out that load and run the new scene's Awake,
        // Start and Update.
        Game.Load(1);
        Scenes.Script.GetComponent<Mainmainu>().levelselection(level);
        Game.Wait(0.2);
        return GameManager.instance;
    }

    [Fact]
    public void LevelSetsUpItsTargetGuideAndSpawn()
    {
        GameManager game = null;
        Assert.Contains("AdsManager: HideBanner", Game.Log(() => game = Play(1)));
        Assert.False(game.level.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(game.levels.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(new Vector3(0, 1, 10), game.PlayerPos.parent.position);
        Assert.Equal("11000", game.Coins.text);
        Assert.True(game.instractionpanal.activeSelf);
        // Scenes builds door 5 at (500, 0, 50), so the expected (0, 2.5, 0) here and (500, 2.5, 0)
        // for level 6 come from the game moving it. The x follows the played level's offset of
        // level index × 100.
        Assert.Equal(new Vector3(0, 2.5f, 0), game.doors[5].transform.position);
        Assert.False(game.completePanel.activeSelf || game.FailPanel.activeSelf || game.Pusepanal.activeSelf);

        game = Play(6);
        Assert.Equal(new Vector3(500, 1, 10), game.PlayerPos.parent.position);
        Assert.Equal("100000", game.Coins.text);
        Assert.False(game.level.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(new Vector3(500, 2.5f, 0), game.doors[5].transform.position);
    }

    [Fact]
    public void FramesFollowScoreGuideZoneAndDoor()
    {
        // One frame after score is set by hand, the counter text follows it and the marker on
        // doors[1], the door used with level 2, turns on.
        GameManager game = Play(2);
        game.score = 700;
        game.instractionpanal1.SetActive(true);
        Game.Wait(0.1);
        Assert.Equal("700", game.DinoCount.text);
        Assert.Equal("20000", game.Coins.text);
        Assert.True(game.doors[1].GetComponent<MapMarker>().enabled);
        Assert.Equal(game.doors[1].transform.position, game.doors[5].transform.position);
        game.start();
        Scenes.Zone.SendMessage("OnTriggerEnter", Scenes.Player);
        Scenes.Zone.SendMessage("OnTriggerExit", Scenes.Player);
        // The stub's Destroy flags doors[1] at once. After the next frame guide 3 shows, Level2's
        // Wall has become a trigger, and door 5 is off.
        Object.Destroy(game.doors[1]);
        Game.Wait(0.1);
        Assert.True(game.instractionpanal3.activeSelf);
        Assert.True(game.levels.transform.GetChild(1).GetChild(1).GetComponent<BoxCollider>().isTrigger);
        Assert.False(game.doors[5].activeSelf);
    }

    [Fact]
    public void ReachingTheTargetCompletesTheLevel()
    {
        GameManager game = Play(6);
        game.score = 100000;
        Game.Wait(0.1);
        Assert.Equal(6, PlayerPrefs.GetInt("LevelsCompleted"));
        // The score reaches level 6's target, the number the Coins text showed. 3.9 s of frames
        // later the complete panel is still hidden; by 4.2 s it shows. Within six more frames,
        // full video ad 1 plays and time scale is 0.
        Game.Wait(3.8);
        Assert.False(game.completePanel.activeSelf);
        Game.Wait(0.3);
        Assert.True(game.completePanel.activeSelf);
        Assert.Equal("AdsManager2: playFullVideoAds 1\n", Game.Log(() => Game.Wait(0.6)));
        Assert.Equal(0, Time.timeScale);

        // Level 10 with a score of 11000 leaves LevelsCompleted at 5, so that score does not
        // complete it.
        game = Play(10);
        game.score = 11000;
        Game.Wait(0.1);
        Assert.Equal(5, PlayerPrefs.GetInt("LevelsCompleted"));
    }

    [Fact]
    public void FailedLevelNeverCompletes()
    {
        GameManager game = Play(6);
        // SendMessage reaches FailPanal even if it is private; failing makes the single Android
        // call showFullAds(0).
        Assert.Equal("currentActivity.showFullAds(0)\n", Game.Log(() => Scenes.Script.SendMessage("FailPanal")));
        Assert.True(game.FailPanel.activeSelf);
        Assert.Equal("AdsManager2: playFullVideoAds 0\n", Game.Log(() => Game.Wait(0.6)));
        Assert.Equal(0, Time.timeScale);
        game.score = 100000;
        Game.Wait(0.1);
        Assert.Equal(5, PlayerPrefs.GetInt("LevelsCompleted"));
    }

    [Fact]
    public void PauseFreezesAndResumeRestores()
    {
        GameManager game = Play(1);
        // Pausing plays full video ad 2 within six frames and leaves time scale at 0. Resume hides
        // the panel, sets 1 and asks the Android side for the banner.
        game.Puse();
        Assert.True(game.Pusepanal.activeSelf);
        Assert.Equal("AdsManager2: playFullVideoAds 2\n", Game.Log(() => Game.Wait(0.6)));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("currentActivity.showBanner(0)\n", Game.Log(game.Resume));
        Assert.False(game.Pusepanal.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ButtonsRestartLeaveRateAndCloseGuides()
    {
        GameManager game = Play(1);
        game.instractionpanal2.SetActive(true);
        game.start();
        Assert.False(game.instractionpanal.activeSelf);
        Assert.True(game.instractionpanal2.activeSelf);
        Time.timeScale = 0;
        // RateUs sets time scale back to 1 from 0. Restart also ends at 1 from 0.5, and its reload
        // gives a new GameManager.instance.
        Assert.Equal("AdsManager: ShowUnityRewardedAdd\n", Game.Log(game.RateUs));
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0.5f;
        game.Restart();
        Game.Wait(0.2);
        Assert.NotSame(game, GameManager.instance);
        Assert.Equal(1, Time.timeScale);

        Assert.Equal("AdsManager: ShowInterstitial\n", Game.Log(GameManager.instance.next));
        Game.Wait(0.1);
        Assert.True(Scenes.Script.GetComponent<Mainmainu>().LevelSelectionPanel.activeSelf);
        Scenes.Script.GetComponent<Mainmainu>().levelselection(1);
        Game.Wait(0.2);
        Assert.Equal("AdsManager: ShowInterstitial\n", Game.Log(GameManager.instance.Home));
        Game.Wait(0.1);
        Assert.True(Scenes.Script.GetComponent<Mainmainu>().mainPanel.activeSelf);
    }

    [Fact]
    public void ZoneSlowsTimeOnceForThePlayer()
    {
        GameManager game = Play(1);
        GameObject zone = Scenes.Zone;
        zone.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<BoxCollider>());
        zone.SendMessage("OnTriggerExit", new GameObject("Rock").AddComponent<BoxCollider>());
        Assert.Equal(1, Time.timeScale);
        Assert.True(zone.activeSelf);
        zone.SendMessage("OnTriggerEnter", Scenes.Player);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(game.entercol);
        game.Resume();
        // After Resume puts time scale back to 1, a second entry by the player no longer slows it,
        // so the slow-down happens once.
        zone.SendMessage("OnTriggerEnter", Scenes.Player);
        Assert.Equal(1, Time.timeScale);
        zone.SendMessage("OnTriggerExit", Scenes.Player);
        Assert.False(zone.activeSelf);
        Assert.True(game.PARTICAL);
        Assert.False(zone.GetComponent<MapMarker>().enabled);
    }
}
