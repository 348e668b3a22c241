/*
 * Drives a single green-map level from spawn to end screen. Awake uses LevelSelectionGreen.levelNo
 * to place and turn the player, enable one level root and set the enemy total and time limit.
 * Start resets per-scene flags, loads the coin total and owned weapons from PlayerPrefs and starts
 * the countdown coroutine. Update polls Enemy-tagged objects each frame, decides fail or clear,
 * shows one end panel and pays the reward once; the button handlers pause, resume or leave the
 * scene. LoadAd, started by Pause and the end screens, leaves timeScale at 0, so anything that
 * continues play has to set it back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Controls one green-map level. It works like the desert version, but saves its unlocks under the
/// keys lv11 to lv20.
/// </summary>
public class GamePlayGreen : MonoBehaviour
{
    /// <summary>
    /// Exactly the level root matching the level number is enabled in Awake; playerTag is moved to
    /// the spawn, and player2, found by the Player tag, is hidden while paused.
    /// </summary>
    public GameObject lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9, lv10, player2, playerTag, health, pauseBtn;
    public Image healthBar;
    public Text remainingEnemy;
    public GameObject Music;


    public GameObject completePanel, pausePanel, failPanel, Control, ui,adLoading;
    public static bool gamePlayCheck;
    /// <summary>
    /// Static and public, so other code can mark the level as failed; Start resets it since static
    /// values outlive a scene load.
    /// </summary>
    public static bool lvlFailed;
    public RadarSystem radarSyatem;
    /// <summary>
    /// Replaced every frame by a search for the Enemy tag; its length is the number of enemies
    /// still alive in the scene.
    /// </summary>
    GameObject[] enemy;
    public Text timer, LevelScore;
    /// <summary>
    /// Set only when LevelTimeDisplay's loop ends.
    /// </summary>
    bool TimeOver;
    /// <summary>
    /// Keeps the coin reward to a single payment, since the clear branch in Update runs on every
    /// frame after a clear.
    /// </summary>
    bool goldCheck;
    bool clear;
    /// <summary>
    /// totalenemy only feeds the counter text. timeLeft is seconds, one more than whole minutes, so
    /// a value of 181 first shows 03:00.
    /// </summary>
    int totalenemy;
    int timeLeft;
    public AudioClip click;
    GameObject audioSource;
    /// <summary>
    /// SaveCoins starts from the TotalCoin key and gains the reward on a clear; coin holds the last
    /// reward and is shown on the complete panel.
    /// </summary>
    public static int dmd,cash,coin,SaveCoins,SaveCash,SaveDmd;

    /// <summary>
    /// endScreenShown lets a single end panel appear; adBool lets the end-screen ad start only
    /// once.
    /// </summary>
    bool endScreenShown,adBool;

    //====================GameObjects=============================

    public GameObject M4, ShootGun, M5, Ak47, Sniper;
    /// <summary>
    /// Components read in Start to set which of the five weapons the player owns.
    /// </summary>
    WeaponBehavior M41, ShootGun1, M51, Ak471, Sniper1;
    //=============================================================

    int prefabScorer;
    int totalRewardCoins;

    // Static singleton property
    public static GamePlayGreen Instance { get { return instance; } }

    /// <summary>
    /// Set in Start, so Instance stays null until Start has run.
    /// </summary>
    static GamePlayGreen instance = null;

    void Awake()
    {
        // Looked up again at the end of Start; Pause and Resume toggle this object.
        player2 = GameObject.FindGameObjectWithTag("Player");

        // Separate if blocks, one per level number. Outside 1 to 10 no root is enabled and
        // totalenemy and timeLeft remain 0, so the countdown ends at once and the level fails on
        // the first frame.
        if (LevelSelectionGreen.levelNo == 1)
        {
            playerTag.transform.position = new Vector3(-142.97f, 115.457f, -2.357672f);

            // Keeps this controller's x and z angles and swaps in the spawn heading as y.
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 90f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv1.SetActive(true);
            // Counts and times rise with the level: 2 enemies and 121 seconds here, 12 enemies and
            // 661 seconds at level 10.
            totalenemy = 2;
            timeLeft = 121;
        }
        if (LevelSelectionGreen.levelNo == 2)
        {
            playerTag.transform.position = new Vector3(-48.32f, 121.816f, -15.95f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 90f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv2.SetActive(true);
            totalenemy = 4;
            timeLeft = 181;
        }
        if (LevelSelectionGreen.levelNo == 3)
        {
            playerTag.transform.position = new Vector3(-10.32074f, 121.816f, -3.82f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 0;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv3.SetActive(true);
            totalenemy = 6;
            timeLeft = 241;
        }

        if (LevelSelectionGreen.levelNo == 4)
        {
            playerTag.transform.position = new Vector3(-13.85822f, 112.18f, 123.4963f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 270;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv4.SetActive(true);
            totalenemy = 8;
            timeLeft = 301;
        }
        if (LevelSelectionGreen.levelNo == 5)
        {
            playerTag.transform.position = new Vector3(-94.7f, 121.77f, 118.03f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 180f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv5.SetActive(true);
            totalenemy = 9;
            timeLeft = 361;
        }
        if (LevelSelectionGreen.levelNo == 6)
        {
            playerTag.transform.position = new Vector3(-73.8f, 123.42f, 93f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 90f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv6.SetActive(true);
            totalenemy = 10;
            timeLeft = 421;
        }
        if (LevelSelectionGreen.levelNo == 7)
        {
            playerTag.transform.position = new Vector3(-56.09f, 123.42f, 86.51f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 90f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv7.SetActive(true);
            totalenemy = 10;
            timeLeft = 481;
        }
        if (LevelSelectionGreen.levelNo == 8)
        {
            playerTag.transform.position = new Vector3(-63.94075f, 121.794f, 165.9954f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 90f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv8.SetActive(true);
            totalenemy = 10;
            timeLeft = 541;
        }
        if (LevelSelectionGreen.levelNo == 9)
        {
            playerTag.transform.position = new Vector3(-71.4f, 121.794f, 181.95f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 0;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv9.SetActive(true);
            totalenemy = 11;
            timeLeft = 601;
        }
        if (LevelSelectionGreen.levelNo == 10)
        {
            playerTag.transform.position = new Vector3(-27.59519f, 121.793f, 224.1859f);

            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 180f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv10.SetActive(true);
            totalenemy = 12;
            timeLeft = 661;
        }

    }
    void Start()
    {
        // Makes this object the static Instance.
        instance = this;
        if (Menu.musicCheck)               //If music is enabled. It then sets the music on in GamePlayScene
        {
            Music.SetActive(true);
        }
        else
            Music.SetActive(false);
        goldCheck = false;
        // Reads the saved coin total, to which a clear adds the reward and saves it back.
        SaveCoins = PlayerPrefs.GetInt("TotalCoin");
        endScreenShown = false;
        // Cleared because the static flag would otherwise keep a failure from the previous play.
        lvlFailed = false;
        // The Click object's AudioSource plays the button sound for all the handlers below.
        audioSource = GameObject.Find("Click");
        clear = false;
        adBool = true;
        // Clears a freeze left by LoadAd in an earlier scene, since timeScale is global.
        Time.timeScale = 1f;

        M41 = M4.GetComponent<WeaponBehavior>();
        ShootGun1 = ShootGun.GetComponent<WeaponBehavior>();
        M51 = M5.GetComponent<WeaponBehavior>();
        Ak471 = Ak47.GetComponent<WeaponBehavior>();
        Sniper1 = Sniper.GetComponent<WeaponBehavior>();



        // Every weapon starts unowned; each is then marked owned only when its PlayerPrefs key
        // holds 1, and a key never set reads as 0.
        M41.haveWeapon = false;
        ShootGun1.haveWeapon = false;
        M51.haveWeapon = false;
        Ak471.haveWeapon = false;
        Sniper1.haveWeapon = false;

        if (PlayerPrefs.GetInt("M4") == 1)
        {
            M41 = M4.GetComponent<WeaponBehavior>();
            M41.haveWeapon = true;
        }

        if (PlayerPrefs.GetInt("Sgun") == 1)
        {
            ShootGun1 = ShootGun.GetComponent<WeaponBehavior>();
            ShootGun1.haveWeapon = true;
        }

        if (PlayerPrefs.GetInt("M5") == 1)
        {
            M51 = M5.GetComponent<WeaponBehavior>();
            M51.haveWeapon = true;
        }

        if (PlayerPrefs.GetInt("Ak47") == 1)
        {
            Ak471 = Ak47.GetComponent<WeaponBehavior>();
            Ak471.haveWeapon = true;
        }

        if (PlayerPrefs.GetInt("Sniper") == 1)
        {
            Sniper1 = Sniper.GetComponent<WeaponBehavior>();
            Sniper1.haveWeapon = true;
        }

        player2 = GameObject.FindGameObjectWithTag("Player");
        // Begins the countdown from the time Awake picked.
        StartCoroutine(LevelTimeDisplay(timeLeft));

        AdsManager.Instance.HideAdmobBanner_BottomLeft();
    }
    void Update()
    {
        //===================Ennemy number and stuff========================
        enemy = GameObject.FindGameObjectsWithTag("Enemy");
        print(enemy.Length);
        // Reads remaining over total, for example 6 / 10 after four of ten enemies are gone.
        remainingEnemy.text = enemy.Length + "  / " + totalenemy.ToString();

        // Time running out is turned into a failure, which stays set for the rest of this scene.
        if (TimeOver)
        {
            lvlFailed = true;
        }
        // endScreenShown lets only one end screen show, the first of fail or clear. LoadAd
        // freezes the game after the ad.
        if (lvlFailed&&endScreenShown==false)
        {
            // Hides the controls, radar, health and pause button so that only the fail panel can
            // be used.
            failPanel.SetActive(true);
            completePanel.SetActive(false);
            pausePanel.SetActive(false);
            radarSyatem.enabled = false;
            Control.SetActive(false);
            ui.SetActive(false);
            health.SetActive(false);
            pauseBtn.SetActive(false);
            endScreenShown = true;
            // Both end blocks share adBool, so at most one end-screen ad is started.
            if (adBool)
            {
                adBool = false;
                StartCoroutine("LoadAd");
            }
        }
        // Checked before clear is set further down, so the complete panel shows one frame after
        // the last enemy goes, with the reward already in coin.
        if (clear&&endScreenShown==false)
        {
            LevelScore.text = coin.ToString();

            completePanel.SetActive(true);
            failPanel.SetActive(false);
            pausePanel.SetActive(false);
            radarSyatem.enabled = false;
            Control.SetActive(false);
            ui.SetActive(false);
            health.SetActive(false);
            pauseBtn.SetActive(false);
            endScreenShown = true;
            if (adBool)
            {
                adBool = false;
                StartCoroutine("LoadAd");
            }
        }

        // Clearing needs zero enemies, health above zero and the timer not yet expired.
        if (enemy.Length <= 0 && healthBar.fillAmount > 0&&!TimeOver)
        {
            clear = true;
            print("clear");
            // Pays once; every later frame skips this block.
            if (!goldCheck)
            {
                // 500 coins at half health or more, otherwise 300. For example, fillAmount 0.75
                // with 2000 saved gives coin 500 and TotalCoin 2500.
                if (healthBar.fillAmount >= 0.5f)
                {
                    coin = 500;
                }
                else
                {
                    coin = 300;
                }

                SaveCoins = SaveCoins + coin;
                PlayerPrefs.SetInt("TotalCoin", SaveCoins);

                goldCheck = true;
            }

           

            // Green level N is stored as lv(10 + N), so level 1 writes lv11 and level 10 writes
            // lv20.
            if (LevelSelectionGreen.levelNo == 1)
            {
                PlayerPrefs.SetInt("lv11", 1);
            }
            else if (LevelSelectionGreen.levelNo == 2)
            {
                PlayerPrefs.SetInt("lv12", 1);
            }
            else if (LevelSelectionGreen.levelNo == 3)
            {
                PlayerPrefs.SetInt("lv13", 1);
            }
            else if (LevelSelectionGreen.levelNo == 4)
            {
                PlayerPrefs.SetInt("lv14", 1);
            }
            else if (LevelSelectionGreen.levelNo == 5)
            {
                PlayerPrefs.SetInt("lv15", 1);
            }
            else if (LevelSelectionGreen.levelNo == 6)
            {
                PlayerPrefs.SetInt("lv16", 1);
            }
            else if (LevelSelectionGreen.levelNo == 7)
            {
                PlayerPrefs.SetInt("lv17", 1);
            }
            else if (LevelSelectionGreen.levelNo == 8)
            {
                PlayerPrefs.SetInt("lv18", 1);
            }
            else if (LevelSelectionGreen.levelNo == 9)
            {
                PlayerPrefs.SetInt("lv19", 1);
            }
            else if (LevelSelectionGreen.levelNo == 10)
            {

                PlayerPrefs.SetInt("lv20", 1);

            }
        }

    }
    public void Pause()
    {
        // Time is not stopped here; LoadAd freezes it after about a second of scaled time.
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        pausePanel.SetActive(true);
        player2.SetActive(false);
        Control.SetActive(false);
        ui.SetActive(false);
        radarSyatem.enabled = false;
        health.SetActive(false);
        pauseBtn.SetActive(false);

        // No adBool check here, so LoadAd starts on every pause.
        StartCoroutine("LoadAd");
    }
    /// <summary>
    /// Sets timeScale back to 1 after the freeze that LoadAd leaves, and stops a LoadAd still
    /// waiting, so it cannot freeze the resumed game.
    /// </summary>
    public void Resume()            //Unpause the game
    {
        StopCoroutine("LoadAd");
        // Covers the case where LoadAd was stopped before it hid the overlay itself.
        adLoading.SetActive(false);
        AdsManager.Instance.ShowBanner_TopLeft();
        Time.timeScale = 1f;
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        ui.SetActive(true);
        pausePanel.SetActive(false);
        player2.SetActive(true);
        Control.SetActive(true);
        health.SetActive(true);
        pauseBtn.SetActive(true);
        radarSyatem.enabled = true;
    }
    public void Replay()            //Restart the Level
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Reset before reloading by build index so the new scene does not start frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void Home()              //Go to main Menu
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // The scene change is applied after this method returns, so the timeScale reset below
        // still applies.
        SceneManager.LoadScene(0);
        Time.timeScale = 1f;
    }
    public void Next()             //Go to the level selection
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Loads the green level selection scene by name, which must be in the build settings.
        SceneManager.LoadScene("LevelSelectionGreen");
    }
    public void More()              //To link my company
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    /// <summary>
    /// Shows the loading overlay, waits one second of scaled time, plays the ad, then freezes the
    /// game.
    /// </summary>
    IEnumerator LoadAd()
    {
        adLoading.SetActive(true);

        AdsManager.Instance.HideAdmobBanner_TopLeft();

        // Scaled-time wait: with timeScale already 0 the coroutine never passes this point.
        yield return new WaitForSeconds(1f);

        AdsManager.Instance.GamePlayAd();

        yield return new WaitForSeconds(0.1f);

        adLoading.SetActive(false);

        AdsManager.Instance.ShowBanner_TopLeft();

        // In this class Resume, Replay, Home and Start are what set timeScale back to 1.
        Time.timeScale = 0;
    }
    /// <summary>
    /// Writes the time as "mm:ss" after each decrement, the minutes padded to two digits.
    /// </summary>
    public IEnumerator LevelTimeDisplay(int time)           //Level Time
    {
        int minute;
        minute = time / 60;
        while (time > 0)
        {
            // Decrementing first means a start of 181 first shows 03:00 and the final value drawn
            // is 00:00.
            time--;
            minute = time / 60;
            if (time >= 60)
            {
                // time - (time / 60) * 60 is time mod 60; 421 seconds minus one gives 420, minute
                // 7 and seconds 0, drawn as 07:00, and 603 gives 10:03.
                if (time - ((time / 60) * 60) > 9)
                {
                    timer.text = minute.ToString("00") + ":" + (time - ((time / 60) * 60)).ToString();
                }
                else if (time - ((time / 60) * 60) <= 9)
                {
                    timer.text = minute.ToString("00") + ":" + "0" + (time - ((time / 60) * 60)).ToString();
                }

            }

            else if (time > 9)
            {
                // With under a minute left, minute is 0, so the text becomes 00: and the seconds,
                // for example 00:30.
                timer.text = "0" + minute + ":" + time.ToString();
            }

            else
            {
                timer.text = "0" + minute + ":" + "0" + time.ToString();
            }


            // Uses scaled time, so the countdown pauses while LoadAd holds timeScale at 0.
            yield return new WaitForSeconds(1);
        }
        // Update reads this on the next frame and fails the level.
        TimeOver = true;

    }
}
