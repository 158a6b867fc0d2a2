/*
 * Each test starts the menu from a first run, calls Mainmainu's button handlers directly, and
 * checks the panels shown, saved PlayerPrefs values, button sprites by name and the ad lines
 * logged. Game.Open reloads the menu while keeping saved values, which is how settings are shown
 * to last.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Read afresh on each use, because every scene load replaces Scenes.Script.
    /// </summary>
    static Mainmainu Menu => Scenes.Script.GetComponent<Mainmainu>();

    static string Sprite(GameObject button) => button.GetComponent<Image>().sprite.name;

    [Fact]
    public void OpensOnSavedProgressAndSettings()
    {
        Game.Load(1);
        Assert.True(Menu.mainPanel.activeSelf);
        Assert.False(Menu.LevelSelectionPanel.activeSelf);
        // A first run opens six buttons, and button 6 is the first locked one. With
        // LevelsCompleted 7 saved below, button 7 opens and button 8 does not.
        Assert.Equal(6, Menu.LevelsButton.Count(b => b.interactable));
        Assert.False(Menu.LevelsButton[6].interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("Gun5"));
        Assert.False(Menu.mainPanel.transform.FindChild("PrivacyPolicy").gameObject.activeSelf);
        Assert.Equal(1f, Object.FindObjectOfType<CanvasScaler>().matchWidthOrHeight);

        PlayerPrefs.SetInt("LevelsCompleted", 7);
        PlayerPrefs.SetInt("Sound", 0);
        // isNext makes the reopened menu start on level selection instead of the main panel.
        GameManager.isNext = true;
        Game.Open(1);
        Assert.True(Menu.LevelsButton[7].interactable);
        Assert.False(Menu.LevelsButton[8].interactable);
        Assert.True(Menu.LevelSelectionPanel.activeSelf);
        Assert.False(Menu.mainPanel.activeSelf);
        Assert.Equal("SoundOff", Sprite(Menu.SoundBtn));
        Assert.Equal("musicOn", Sprite(Menu.musicbtn));
    }

    [Fact]
    public void PanelsStepForwardAndBack()
    {
        Game.Load(1);
        Menu.play();
        Assert.True(Menu.Modespanal.activeSelf);
        Menu.playMain();
        Assert.True(Menu.LevelSelectionPanel.activeSelf);
        Assert.False(Menu.Modespanal.activeSelf);
        // Back steps one panel back: level selection to modes, modes to main, and from settings it
        // closes settings.
        Menu.Back();
        Assert.True(Menu.Modespanal.activeSelf);
        Menu.Back();
        Assert.True(Menu.mainPanel.activeSelf);
        Menu.Settings();
        Menu.Back();
        Assert.False(Menu.SettingsPanel.activeSelf);
        Menu.Quit();
        Assert.True(Menu.QuitPanal.activeSelf);
        Assert.Equal("AdsManager2: playFullVideoAds 4\n", Game.Log(Menu.NoQuit));
        Assert.False(Menu.QuitPanal.activeSelf);
    }

    [Fact]
    public void SoundOffMutesGameplay()
    {
        Game.Load(1);
        Menu.SoundsFtn();
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("SoundOff", Sprite(Menu.SoundBtn));
        Menu.levelselection(1);
        // Once the level has loaded, every AudioSource in it is muted by the saved Sound value of
        // 0.
        Game.Wait(0.2);
        Assert.All(Object.FindObjectsOfType<AudioSource>(), source => Assert.True(source.mute));
        Game.Open(1);
        Menu.SoundsFtn();
        Assert.Equal("SoundOn", Sprite(Menu.SoundBtn));
    }

    [Fact]
    public void MusicSettingHoldsWhenMenuOpensAgain()
    {
        Game.Load(1);
        Menu.music();
        Assert.True(Scenes.Script.GetComponent<AudioSource>().mute);
        // The music mute survives a reopen and leaves the sound setting alone; turning music back
        // on stores Sound1 as 1.
        Game.Open(1);
        Assert.True(Scenes.Script.GetComponent<AudioSource>().mute);
        Assert.Equal("musicOff", Sprite(Menu.musicbtn));
        Assert.Equal("SoundOn", Sprite(Menu.SoundBtn));
        Menu.music();
        Assert.Equal(1, PlayerPrefs.GetInt("Sound1"));
        Assert.False(Scenes.Script.GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void LevelSelectionLoadsGameplay()
    {
        Game.Load(1);
        // Choosing level 3 logs full video ad 3, shows the loading panel, and loads build index 2
        // within one frame with currentLevel set to 3.
        Assert.Equal("AdsManager2: playFullVideoAds 3\n", Game.Log(() => Menu.levelselection(3)));
        Assert.True(Menu.loadingPanel.activeSelf);
        Game.Wait(0.1);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(3, Mainmainu.currentLevel);
    }

    [Fact]
    public void GunShopChargesTwoHundredAGun()
    {
        Game.Load(1);
        PlayerPrefs.SetInt("GunValue", 600);
        // One frame later GunPrice shows the saved GunValue; a first run shows 100 total coins.
        Game.Wait(0.1);
        Assert.Equal("600", Menu.GunPrice.text);
        Assert.Equal("100", Menu.TotalCoins.text);
        Menu.GunActive = 3;
        Menu.GunSelectBtn("Prev");
        PlayerPrefs.SetInt("TotalCoins", 500);
        PlayerPrefs.SetInt("Gun3", 0);
        // With 500 coins Gun3 stays unbought; with 1000 coins it is bought for 600, leaving 400.
        Menu.BuyGun();
        Assert.Equal(0, PlayerPrefs.GetInt("Gun3"));
        PlayerPrefs.SetInt("TotalCoins", 1000);
        Menu.BuyGun();
        Assert.Equal(400, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Gun3"));
    }

    [Fact]
    public void AdButtonsAskForTheirAds()
    {
        Game.Load(1);
        // The four handlers run in order, so the logged lines match them one to one.
        string log = Game.Log(() => { Menu.Rateus(); Menu.PrivacyPolicy(); Menu.more(); Menu.RewardedVideo(); });
        Assert.Equal("AdsManager2: playVideoAds 0\nAdsManager2: playVideoAds 1\nAdsManager2: playPlaqueAds 4\nAdsManager: ShowUnityRewardedAdd\n", log);
    }
}
