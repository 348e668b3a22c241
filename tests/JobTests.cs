/*
 * Drives the player with typed commands, one test per game job, and checks the loaded scene, which
 * objects are shown, the saved PlayerPrefs and the printed lines. Each test starts from a launch
 * or from a level reached through PlayerTest's helpers. Timing rests on the player's fixed frames
 * of 1/32 s: a wait runs its whole frames, and one more frame follows each command.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, in the order of DESIGN.md's list.
/// </summary>
public class JobTests : PlayerTest
{
    [Fact]
    public void SplashOpensTheMainMenuAfterFiveSeconds()
    {
        Player.Begin();
        // At 1/32 s a frame, 'wait 4.9' runs 156 frames and Command adds one more, 157 frames or
        // 4.90625 s, still short of five seconds; 'wait 0.2' adds at least 7 more and carries it
        // past five.
        Do("wait 4.9");
        Assert.Equal("Loading", Scene);
        Do("wait 0.2");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void MainMenuOpensThePagesTheStoreAndThePicker()
    {
        Launch();
        // Each of the three buttons prints one open line, and the lines must come in click order:
        // the game's store page, the developer page, then the privacy page.
        Do("click Rate", "click More", "click PrivacyPolicy");
        Assert.Equal(new[]
        {
            "open: https://play.google.com/store/apps/details?id=com.example.critical.secret.commando.mission",
            "open: https://play.google.com/store/apps/developer?id=Sample+Studio",
            "open: http://sample-studio.example/2018/09/privacy-policy-letter.html"
        }, Lines.Where(l => l.StartsWith("open:")));
        Do("click Store");
        Assert.Equal("Store", Scene);
        Do("click Back", "click Play");
        Assert.Equal("SceneSelection", Scene);
    }

    [Fact]
    public void ExitAsksFirstAndYesQuits()
    {
        Launch();
        Menu menu = Menu.Instance;
        Do("click Exit");
        Assert.True(menu.exitPanel.activeSelf);
        Assert.False(menu.mainPanel.activeSelf || menu.leftAd.activeSelf || menu.rightAd.activeSelf);
        Assert.Contains("ad: unity video shown", Lines);
        Do("click No");
        Assert.False(menu.exitPanel.activeSelf);
        Assert.True(menu.mainPanel.activeSelf && menu.leftAd.activeSelf && menu.rightAd.activeSelf);
        // Yes ends the run through Application.Quit, whose stub prints quit, so that must be the
        // last line.
        Do("click Exit", "click Yes");
        Assert.Equal("quit", Lines.Last());
    }

    [Fact]
    public void SettingsSwitchesTheMusicAndBackRestoresTheMenu()
    {
        Launch();
        Menu menu = Menu.Instance;
        Do("click Settings");
        Assert.True(menu.settingsPanel.activeSelf);
        Assert.False(menu.mainPanel.activeSelf || menu.leftAd.activeSelf || menu.rightAd.activeSelf);
        Do("click Music");
        Assert.False(Menu.musicCheck || menu.music.activeSelf || menu.MusicOnPic.activeSelf);
        Assert.True(menu.MusicOffPic.activeSelf);
        Do("click Music");
        Assert.True(Menu.musicCheck && menu.music.activeSelf && menu.MusicOnPic.activeSelf);
        Assert.False(menu.MusicOffPic.activeSelf);
        Do("click Back");
        Assert.False(menu.settingsPanel.activeSelf);
        Assert.True(menu.mainPanel.activeSelf && menu.leftAd.activeSelf && menu.rightAd.activeSelf);
    }

    [Fact]
    public void EnvironmentPickerOpensEachLevelPicker()
    {
        Launch();
        Do("click Play", "click SnowMode");
        Assert.Equal("LevelSelectionSnow", Scene);
        Assert.True(SceneSelection.snowCheck);
        Do("click Back", "click DesertMode");
        Assert.Equal("LevelSelectionDesert", Scene);
        Assert.True(SceneSelection.desertCheck && !SceneSelection.snowCheck);
        Do("click Back", "click GreenMode");
        Assert.Equal("LevelSelectionGreen", Scene);
        Assert.True(SceneSelection.greenCheck && !SceneSelection.desertCheck);
        Do("click Back", "click Back");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void StoreShowsEachWeaponWithItsPriceAndChoice()
    {
        Launch();
        Do("click Store");
        GunSeletion store = GunSeletion.Instance;
        Assert.True(store.Pistolpanel.activeSelf && store.Pistol.activeSelf && store.btnSelect.activeSelf && store.Unlock.activeSelf);
        Assert.False(store.Buybtn.activeSelf || store.Lock.activeSelf || store.Gunprize.activeSelf);
        // Counter 6 is Pistol in Player's Choices list and is the store's starting pick. Viewing
        // the unowned M4 leaves it there, while the free Knife and Katana set 7 and 8 at once.
        Assert.Equal(6, GunSeletion.Counter);
        Do("click M4s");
        Assert.True(store.M4panel.activeSelf && store.M4.activeSelf && store.Buybtn.activeSelf && store.Lock.activeSelf && store.Gunprize.activeSelf);
        Assert.False(store.Pistolpanel.activeSelf || store.Pistol.activeSelf || store.btnSelect.activeSelf);
        Assert.Equal("1000", store.gunsprizetext.text);
        Assert.Equal(6, GunSeletion.Counter);
        Do("click Knifes");
        Assert.True(store.Knife.activeSelf && store.btnSelect.activeSelf);
        Assert.Equal(7, GunSeletion.Counter);
        Do("click M4s", "click Katanas");
        Assert.True(store.Katana.activeSelf && store.btnSelect.activeSelf && store.Unlock.activeSelf);
        Assert.False(store.M4.activeSelf || store.Buybtn.activeSelf || store.Lock.activeSelf || store.Gunprize.activeSelf);
        Assert.Equal(8, GunSeletion.Counter);
    }

    [Fact]
    public void CoinsEarnedInLevelsBuyAGunThatTheNextLevelLetsYouUse()
    {
        ToLevel("Desert", 1);
        // Desert levels 1 and 2 hold 2 and 4 enemies. Clearing both without a hurt pays 500 each,
        // 1000 coins in all, exactly the M4's price, so the buy leaves 0 and sets Counter to 1,
        // the M4's place in Choices.
        Do("kill 2", "click Next", "click Level2", "wait 1.5", "kill 4", "click Home", "wait 5", "click Store", "click M4s", "click Buyguns");
        GunSeletion store = GunSeletion.Instance;
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal(1, PlayerPrefs.GetInt("M4"));
        Assert.Equal(1, GunSeletion.Counter);
        Assert.True(store.sucessfullbuy.activeSelf);
        // The success message stays up for about two seconds: it is still shown after 1.9 s plus a
        // frame and gone 0.2 s later.
        Do("wait 1.9");
        Assert.True(store.sucessfullbuy.activeSelf);
        Do("wait 0.2");
        Assert.False(store.sucessfullbuy.activeSelf);
        // With no coins left, the 2500-coin M5 cannot be bought and the unable panel comes up
        // instead.
        Do("click M5s", "click Buyguns");
        Assert.True(store.UnabletoBuyPanel.activeSelf);
        Do("click buyCoin");
        Assert.True(store.BuyCoinPanel.activeSelf);
        Assert.False(store.UnabletoBuyPanel.activeSelf);
        Do("click BackbuyCoin");
        Assert.False(store.BuyCoinPanel.activeSelf);
        Do("click M4s", "click select", "click DesertMode", "click Level3", "wait 1.5");
        Assert.True(Usable("M4"));
        Assert.False(Usable("M5") || Usable("ShootGun") || Usable("Ak47") || Usable("Sniper"));
    }

    [Fact]
    public void StoreExitsRestoreTheTopBannerOnceAndKeepTheChoice()
    {
        PlayerPrefs.SetInt("M4", 1);
        Launch();
        Do("click Store", "click M4s");
        ClearOutput();
        // Leaving the store by select shows the top-left banner once. Going Back from the
        // environment picker shows no second banner and resets Counter to 6, the Pistol. Leaving
        // the store by its own Back shows the banner again and keeps the M4 at 1.
        Do("click select");
        Assert.Equal("SceneSelection", Scene);
        Assert.Equal(1, Count("ad: banner TopLeft shown"));
        Assert.Equal(1, GunSeletion.Counter);
        Do("click Back");
        Assert.Equal(1, Count("ad: banner TopLeft shown"));
        Assert.Equal(6, GunSeletion.Counter);
        Do("click Store", "click M4s", "click Back");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(2, Count("ad: banner TopLeft shown"));
        Assert.Equal(1, GunSeletion.Counter);
    }

    [Fact]
    public void LevelPickerUnlocksAfterClearedLevelsAndOpensTheLevelAfterTheInterstitial()
    {
        PlayerPrefs.SetInt("lv1", 1);
        Launch();
        Do("click Play", "click DesertMode");
        // Find sees only active objects, so a null for lock 2 means the saved lv1 took it away,
        // while lock 3 still stands.
        Assert.Null(GameObject.Find("2"));
        Assert.NotNull(GameObject.Find("3"));
        LevelSelectionDesert picker = LevelSelectionDesert.Instance;
        Do("click Level2");
        Assert.True(picker.adLoading.activeSelf);
        Assert.DoesNotContain("ad: interstitial shown", Lines);
        // 'wait 1' ends after 33 frames, 1.03125 s. By then the interstitial has shown and either
        // loading screen may be up; 0.2 s more loads the level.
        Do("wait 1");
        Assert.Contains("ad: interstitial shown", Lines);
        Assert.True(picker.loading.activeSelf || picker.adLoading.activeSelf);
        Do("wait 0.2");
        Assert.Equal("GamePlayDesert", Scene);
        Assert.True(Shown("lv2"));
    }

    /// <summary>
    /// Enemy counts follow Player's Enemies table: level 3 has 6, level 5 has 9 and level 8 has 10.
    /// The countdown starts at one minute more than the level number, so level 3 gives 04:00.
    /// </summary>
    [Theory]
    [InlineData("Desert", 3, 6, 33.48032f, "04:00")]
    [InlineData("Green", 5, 9, -94.7f, "06:00")]
    [InlineData("Snow", 8, 10, -27.9738f, "09:00")]
    public void LevelPlacesThePlayerShowsItsEnemiesAndLetsTheOwnedWeapons(string map, int level, int enemies, float x, string time)
    {
        PlayerPrefs.SetInt("Ak47", 1);
        ToLevel(map, level);
        for (int lv = 1; lv <= 10; lv++)
        {
            Assert.Equal(lv == level, Shown("lv" + lv));
        }
        Assert.Equal(x, ((GameObject)Field("playerTag")).transform.position.x);
        Assert.Equal(enemies + "  / " + enemies, Text(Snow ? "remaining_enemy" : "remainingEnemy"));
        Assert.Equal(time, Text("timer"));
        Assert.True(Usable("Ak47"));
        Assert.False(Usable("M4") || Usable("M5") || Usable("ShootGun") || Usable("Sniper"));
    }

    /// <summary>
    /// The saved key is offset by ten per map, so clearing level 1 saves lv1, lv11 or lv21.
    /// </summary>
    [Theory]
    [InlineData("Desert", "lv1")]
    [InlineData("Green", "lv11")]
    [InlineData("Snow", "lv21")]
    public void ClearingALevelPaysSavesShowsTheScoreAndFreezesAfterTheAd(string map, string key)
    {
        PlayerPrefs.SetInt("TotalCoin", 100);
        ToLevel(map, 1);
        // A hurt of 0.5 still pays the full 500, taking 100 coins to 600, where RuleTests' 0.51
        // pays 300. Reward and key are saved before the wait, and the final check of 600 shows
        // that the completion panel adds nothing more.
        Do("hurt 0.5", "kill 2");
        Assert.Equal(600, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Do("wait 3");
        Assert.True(Shown(Complete));
        Assert.False(Shown(Fail));
        Assert.Equal("500", Text("LevelScore"));
        Assert.Contains("ad: unity video shown", Lines);
        Assert.False(Shown("adLoading"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(600, PlayerPrefs.GetInt("TotalCoin"));
    }

    [Theory]
    [InlineData("Desert")]
    [InlineData("Green")]
    [InlineData("Snow")]
    public void CountdownShowsTheMinutesThenRunningOutFailsWithNothingPaid(string map)
    {
        ToLevel(map, 1);
        Assert.Equal("02:00", Text("timer"));
        // 'wait 60' runs 1921 frames, one frame past the minute, and each later wait likewise. The
        // fail panel comes only in the second after 00:00 is shown, and a later kill neither
        // completes the level nor pays.
        Do("wait 60");
        Assert.Equal("01:00", Text("timer"));
        Do("wait 59");
        Assert.Equal("00:01", Text("timer"));
        Do("wait 1");
        Assert.Equal("00:00", Text("timer"));
        Assert.False(Shown(Fail));
        Do("wait 1");
        Assert.True(Shown(Fail));
        Do("kill 2", "wait 1.5");
        Assert.False(Shown(Complete));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Contains("ad: unity video shown", Lines);
        Assert.False(Shown("adLoading"));
        Assert.Equal("ad: banner TopLeft shown", Lines.Last());
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseFreezesResumeGoesOnAndTheButtonsLeaveTheLevel()
    {
        ToLevel("Desert", 2);
        GamePlayDesert level = GamePlayDesert.Instance;
        // The pause panel waits for an ad. After 1.2 s it is up, the player, controls and radar
        // are off and time is frozen, so a 3 s wait leaves the timer text as it was.
        Do("click Pause", "wait 1.2");
        Assert.True(level.pausePanel.activeSelf);
        Assert.False(level.playerTag.activeSelf || level.Control.activeSelf || level.radarSyatem.enabled);
        Assert.Equal(0f, Time.timeScale);
        string frozen = level.timer.text;
        Do("wait 3");
        Assert.Equal(frozen, level.timer.text);
        Do("click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(level.pausePanel.activeSelf);
        Assert.True(level.playerTag.activeSelf && level.Control.activeSelf && level.radarSyatem.enabled);
        Do("click More");
        Assert.Contains("open: https://play.google.com/store/apps/developer?id=Sample+Studio", Lines);
        Do("click Replay", "wait 0.1");
        Assert.NotSame(level, GamePlayDesert.Instance);
        Assert.True(Shown("lv2"));
        Do("click Next");
        Assert.Equal("LevelSelectionDesert", Scene);
        Do("click Level1", "wait 1.5", "click Home");
        Assert.Equal("Loading", Scene);
    }

    [Theory]
    [InlineData("Desert", "Pause", "Resume")]
    [InlineData("Green", "Pause", "Resume")]
    [InlineData("Snow", "Paused", "resume")]
    public void ResumingBeforeThePauseAdEndsKeepsTheGameRunning(string map, string pause, string resume)
    {
        ToLevel(map, 1);
        // Resuming half a second into the pause's ad wait leaves nothing of the pause behind: two
        // seconds on, time still runs, the ad loading screen is down and no ad line follows the
        // last top-left banner.
        Do("click " + pause, "wait 0.5", "click " + resume, "wait 2");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("adLoading"));
        Assert.Equal("ad: banner TopLeft shown", Lines.Last());
    }

    [Fact]
    public void BannersFollowTheScenesAndOneAdsManagerServesTheRun()
    {
        Player.Begin();
        AdsManager ads = AdsManager.Instance;
        Do("wait 5", "click Play", "click DesertMode", "click Level1", "wait 1.5", "click Pause", "wait 1.2", "click Home", "wait 5");
        // The full printed sequence fixes each banner's show and hide around each scene load: the
        // picker hides the top banner for the interstitial, the level hides both banners, and the
        // pause brings the video ad.
        Assert.Equal(new[]
        {
            "scene: Loading", "ad: banner TopLeft shown", "ad: banner BottomLeft shown", "scene: MainMenu",
            "scene: SceneSelection", "scene: LevelSelectionDesert", "ad: banner TopLeft hidden", "ad: interstitial shown",
            "ad: banner TopLeft shown", "ad: banner BottomLeft shown", "scene: GamePlayDesert", "ad: banner BottomLeft hidden",
            "ad: banner TopLeft hidden", "ad: unity video shown", "ad: banner TopLeft shown", "scene: Loading", "scene: MainMenu"
        }, Lines);
        // Player.Load adds a new AdsManager object each time the Loading scene loads, so this
        // checks that the second one leaves AdsManager.Instance on the first.
        Assert.Same(ads, AdsManager.Instance);
    }
}
