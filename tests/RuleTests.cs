/*
 * Checks, through the same typed commands, the values the jobs depend on: the 300-coin reward
 * below half health, each map's own saved key and lock, each gun's price, owned key and Counter,
 * the music flag across scenes, and the snow level's differently named buttons.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: rewards, unlock keys, store prices, the music setting and the snow
/// level's own buttons.
/// </summary>
public class RuleTests : PlayerTest
{
    [Theory]
    [InlineData("Desert")]
    [InlineData("Green")]
    [InlineData("Snow")]
    public void ClearingBelowHalfHealthPays300(string map)
    {
        ToLevel(map, 1);
        // A hurt of 0.51 is just past half, against the 0.5 that JobTests pays 500 for; 'wait 0.1'
        // gives four frames for the score text to show 300.
        Do("hurt 0.51", "kill 2", "wait 0.1");
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal("300", Text("LevelScore"));
    }

    [Theory]
    [InlineData("Desert", "lv3")]
    [InlineData("Green", "lv13")]
    [InlineData("Snow", "lv23")]
    public void EachMapSavesItsOwnKeyAndItsPickerLiftsTheNextLock(string map, string key)
    {
        ToLevel(map, 3);
        // Level 3 holds 6 enemies. Clearing it saves only that map's key, and back in that map's
        // picker lock 4 is gone while locks 3 and 5 stay.
        Do("kill 6", "click " + (Snow ? "next" : "Next"));
        foreach (string other in new[] { "lv3", "lv13", "lv23" })
        {
            Assert.Equal(other == key ? 1 : 0, PlayerPrefs.GetInt(other));
        }
        Assert.Equal("LevelSelection" + map, Scene);
        Assert.Null(GameObject.Find("4"));
        Assert.NotNull(GameObject.Find("3"));
        Assert.NotNull(GameObject.Find("5"));
    }

    /// <summary>
    /// Counter ends at the gun's place in Player's Choices list; the shotgun panel saves under
    /// Sgun.
    /// </summary>
    [Theory]
    [InlineData("M4s", "M4", 1000, 1)]
    [InlineData("shootguns", "Sgun", 1500, 2)]
    [InlineData("M5s", "M5", 2500, 3)]
    [InlineData("Ak47s", "Ak47", 3500, 4)]
    [InlineData("snipers", "Sniper", 10000, 5)]
    public void EachGunCostsThePriceItShowsAndIsBoughtOnce(string panel, string key, int price, int counter)
    {
        // One coin short fails and changes nothing, and price plus 5 leaves exactly 5. A third
        // click with the full price then charges nothing, as the gun is already owned.
        PlayerPrefs.SetInt("TotalCoin", price - 1);
        Launch();
        Do("click Store", "click " + panel);
        GunSeletion store = GunSeletion.Instance;
        Assert.Equal(price.ToString(), store.gunsprizetext.text);
        Assert.True(store.Gunprize.activeSelf);
        Do("click Buyguns");
        Assert.True(store.UnabletoBuyPanel.activeSelf);
        Assert.Equal(price - 1, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal(0, PlayerPrefs.GetInt(key));
        Assert.Equal(6, GunSeletion.Counter);
        Do("click BackUnable");
        Assert.False(store.UnabletoBuyPanel.activeSelf);
        PlayerPrefs.SetInt("TotalCoin", price + 5);
        Do("click Buyguns");
        Assert.Equal(5, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(counter, GunSeletion.Counter);
        Assert.False(store.Gunprize.activeSelf || store.Buybtn.activeSelf);
        PlayerPrefs.SetInt("TotalCoin", price);
        Do("click Buyguns");
        Assert.Equal(price, PlayerPrefs.GetInt("TotalCoin"));
    }

    [Fact]
    public void MusicSwitchedOffInTheMenuStaysOffUntilTheMenuIsEnteredAgain()
    {
        Launch();
        // Music switched off in settings stays hidden in the store, environment picker, level
        // picker and level; going Home through the splash to the menu switches it back on.
        Do("click Settings", "click Music", "click Back", "click Store");
        Assert.False(GunSeletion.Instance.Music.activeSelf);
        Do("click select");
        Assert.False(SceneSelection.Instance.Music.activeSelf);
        Do("click GreenMode");
        Assert.False(LevelSelectionGreen.Instance.music.activeSelf);
        Do("click Level1", "wait 1.5");
        Assert.False(GamePlayGreen.Instance.Music.activeSelf);
        Do("click Home", "wait 5");
        Assert.True(Menu.musicCheck && Menu.Instance.music.activeSelf);
    }

    [Fact]
    public void SnowLevelButtonsPauseResumeReplayAndLeave()
    {
        ToLevel("Snow", 4);
        GamePlaySnow level = GamePlaySnow.Instance;
        // The snow level's buttons are named Paused, resume, restart, scene, next and home. scene
        // leads to the environment picker, next to the level picker and home to the splash.
        Do("click Paused", "wait 1.2");
        Assert.True(level.paused.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Do("click resume");
        Assert.False(level.paused.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Do("click restart");
        Assert.NotSame(level, GamePlaySnow.Instance);
        Assert.True(Shown("lv4"));
        Do("click scene");
        Assert.Equal("SceneSelection", Scene);
        Do("click SnowMode", "click Level1", "wait 1.5", "click next");
        Assert.Equal("LevelSelectionSnow", Scene);
        Do("click Level1", "wait 1.5", "click home");
        Assert.Equal("Loading", Scene);
    }
}
