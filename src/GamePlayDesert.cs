/*
 * Runs one desert level from spawn to end screen. Awake reads the static level number chosen on
 * the selection screen, moves and turns the player, enables that level's root object and picks its
 * enemy count and time limit. Start restores music, the saved coin total and owned weapons from
 * PlayerPrefs, then starts the countdown coroutine, which raises TimeOver when it ends. Each frame
 * Update counts objects tagged Enemy, shows the fail or complete panel once, and on a clear pays
 * coins and writes the level's unlock key. Pause and both end screens run LoadAd, which freezes
 * time; Resume, Replay and Home set it back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GamePlayDesert : MonoBehaviour
{

    /// <summary>
    /// lv1 to lv10 are the level roots, and Awake turns on the one matching the level number.
    /// playerTag is the object moved to the spawn point, while player2 is found by the Player tag
    /// and hidden during a pause.
    /// </summary>
    public GameObject lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9, lv10, player2, playerTag, health, pauseBtn;
    public Image healthBar;
    public Text remainingEnemy;
    public GameObject completePanel, pausePanel, failPanel, Control, ui,adLoading;
    public RadarSystem radarSyatem;
    public GameObject Music;
    /// <summary>
    /// Refilled every frame by a tag search, so its length is the live count of enemies still in
    /// the scene.
    /// </summary>
    GameObject[] enemy;
    public Text timer, LevelScore;
    /// <summary>
    /// clear latches once all enemies are gone; goldCheck limits the coin reward to one payment per
    /// scene load.
    /// </summary>
    bool clear,goldCheck;
    /// <summary>
    /// totalenemy is used only as the denominator of the counter text. TimeLeft is in seconds and
    /// is always one more than a whole number of minutes, such as 121, so the first tick shows
    /// 02:00.
    /// </summary>
    int totalenemy, TimeLeft;
    /// <summary>
    /// TimeOver is set by LevelTimeDisplay when the countdown ends. endScreenShown and adBool keep
    /// the end screen and its ad to a single showing.
    /// </summary>
    bool TimeOver, endScreenShown,adBool;
    public AudioClip click;
    GameObject audioSource;
    /// <summary>
    /// Static, so these values outlive this object; SaveCoins holds the TotalCoin value read in
    /// Start plus any reward paid since.
    /// </summary>
    public static int dmd,cash,coin,SaveCoins,SaveCash,SaveDmd;
    /// <summary>
    /// Public and static, so code outside this class can end the level as failed; Start clears it
    /// because static values persist across scene loads.
    /// </summary>
    public static bool lvlFailed;

    //====================GameObjects=============================

    public GameObject M4, ShootGun, M5, Ak47, Sniper;
    /// <summary>
    /// WeaponBehavior components of the five weapon objects, fetched in Start to mark which weapons
    /// the player owns.
    /// </summary>
    WeaponBehavior M41, ShootGun1, M51, Ak471, Sniper1;
    //=============================================================
    // Static singleton property
    public static GamePlayDesert Instance { get { return instance;} }

    /// <summary>
    /// Assigned in Start, so Instance is null until this object's Start has run.
    /// </summary>
    static GamePlayDesert instance = null;

    int prefabScorer;
    int totalRewardCoins;

    void Awake()
    {
        // Found here and again at the end of Start; Pause and Resume hide and show this object.
        player2 = GameObject.FindGameObjectWithTag("Player");

        // Each branch is a separate if, so only the one matching levelNo runs. For a number
        // outside 1 to 10 nothing is enabled, totalenemy and TimeLeft stay 0, and the countdown
        // finishes at once, so the level fails on the first frame.
        if (LevelSelectionDesert.levelNo == 1)
        {
            playerTag.transform.position = new Vector3(-27.75629f, -18.82f, 239.1798f);
            // The rotation keeps this controller's own x and z angles and replaces only y, the
            // heading the player faces at spawn.
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 0;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv1.SetActive(true);
            // Both values grow with the level: 2 enemies and 121 seconds here, up to 12 enemies
            // and 661 seconds at level 10.
            totalenemy = 2;
            TimeLeft = 121;
        }
        if (LevelSelectionDesert.levelNo == 2)
        {
            playerTag.transform.position = new Vector3(43.27774f, -12.24f, 300f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 0;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv2.SetActive(true);
            totalenemy = 4;
            TimeLeft = 181;
        }
        if (LevelSelectionDesert.levelNo == 3)
        {
            playerTag.transform.position = new Vector3(33.48032f, -5.935f, 348.1389f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 270;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv3.SetActive(true);
            totalenemy = 6;
            TimeLeft = 241;
        }

        if (LevelSelectionDesert.levelNo == 4)
        {
            playerTag.transform.position = new Vector3(-24.42853f, -5.92f, 340.25f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 180;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv4.SetActive(true);
            totalenemy = 8;
            TimeLeft = 301;
        }
        if (LevelSelectionDesert.levelNo == 5)
        {
            playerTag.transform.position = new Vector3(-48.24f,  -18.59f, 296.6f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 262.62f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv5.SetActive(true);
            totalenemy = 9;
            TimeLeft = 361;
        }
        if (LevelSelectionDesert.levelNo == 6)
        {
            playerTag.transform.position = new Vector3(-99.23f, -18.77f, 272.04f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 166f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv6.SetActive(true);
            totalenemy = 10;
            TimeLeft = 421;
        }
        if (LevelSelectionDesert.levelNo == 7)
        {
            playerTag.transform.position = new Vector3(-40.2f, -30.3f, 247.94f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 90f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv7.SetActive(true);
            totalenemy = 10;
            TimeLeft = 481;
        }
        if (LevelSelectionDesert.levelNo == 8)
        {
            playerTag.transform.position = new Vector3(17.97f, -30.75f, 255.4942f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 90f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv8.SetActive(true);
            totalenemy = 10;
            TimeLeft = 541;
        }
        if (LevelSelectionDesert.levelNo == 9)
        {
            playerTag.transform.position = new Vector3(48.46f, -12.38f, 209.0398f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 270f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv9.SetActive(true);
            totalenemy = 11;
            TimeLeft = 601;
        }
        if (LevelSelectionDesert.levelNo == 10)
        {
            playerTag.transform.position = new Vector3(6.2f, -18.75f, 231.39f);
            Vector3 rot = this.transform.rotation.eulerAngles;
            rot.y = 0f;
            playerTag.transform.rotation = Quaternion.Euler(rot);
            lv10.SetActive(true);
            totalenemy = 12;
            TimeLeft = 661;
        }
    }
    void Start()
        {
        // Registers this object as the static Instance.
        instance = this;
        if (Menu.musicCheck)               //If music is enabled. It then sets the music on in GamePlayScene
        {
            Music.SetActive(true);     
        }
        else
                Music.SetActive(false);
        adBool = true;
        goldCheck = false;
        // The clear branch of Update adds the level reward to this total and writes it back under
        // the same key.
        SaveCoins = PlayerPrefs.GetInt("TotalCoin");
        endScreenShown = false;
        // Reset here because the static flag would otherwise carry a failure over from the
        // previous play of a level.
        lvlFailed = false;
        // The AudioSource on the object named Click plays the button sound in every button handler
        // below.
        audioSource = GameObject.Find("Click");
        clear = false;
        // Undoes a timeScale of 0 that LoadAd may have left behind, since timeScale is global and
        // survives scene loads.
        Time.timeScale = 1f;

        M41 = M4.GetComponent<WeaponBehavior>();
        ShootGun1 = ShootGun.GetComponent<WeaponBehavior>();
        M51 = M5.GetComponent<WeaponBehavior>();
        Ak471 = Ak47.GetComponent<WeaponBehavior>();
        Sniper1 = Sniper.GetComponent<WeaponBehavior>();


        
        // All five weapons are first marked unowned, then each is marked owned only if its
        // PlayerPrefs key holds 1; a missing key reads as 0 and leaves the weapon unowned.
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
        // Starts the countdown with the time Awake chose for this level.
        StartCoroutine(LevelTimeDisplay(TimeLeft));

        AdsManager.Instance.HideAdmobBanner_BottomLeft();
    }
    void Update()
    {
        //===================Ennemy number and stuff========================
        enemy = GameObject.FindGameObjectsWithTag("Enemy");
        print(enemy.Length);  
        // Shows enemies left over the total, for example 3 / 8 once five of eight are gone.
        remainingEnemy.text = enemy.Length + "  / " + totalenemy.ToString();
        // Running out of time becomes a failure here, and nothing in this class clears lvlFailed
        // again until the next Start.
        if (TimeOver)
        {
            lvlFailed = true;
        }
        // endScreenShown lets only one end screen show, the first of fail or clear. Later frames
        // skip both blocks.
        if (lvlFailed&&endScreenShown==false)
        {
            // Hides every in-game control and the radar so the fail panel is all that remains to
            // use.
            failPanel.SetActive(true);
            completePanel.SetActive(false);
            pausePanel.SetActive(false);
            radarSyatem.enabled = false;
            Control.SetActive(false);
            ui.SetActive(false);
            health.SetActive(false);
            pauseBtn.SetActive(false);
            endScreenShown = true;
            // adBool lets the end-screen ad start at most once, although both the fail and the
            // clear block check it.
            if (adBool)
            {
                adBool = false;
                StartCoroutine("LoadAd");
            }
        }
        // This block sits above the one that sets clear, so the complete panel appears one frame
        // after the last enemy is gone, and LevelScore then shows the coins already paid.
        if (clear && endScreenShown == false)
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

        // A clear needs no enemies left, some health left and the timer still running; once time
        // has run out the failure above stands.
        if (enemy.Length <= 0 && healthBar.fillAmount > 0&&!TimeOver)
        {
            clear = true;
            // This branch runs on every later frame as well, so goldCheck is what keeps the reward
            // to one payment.
            if (!goldCheck)
            {
                // Half health or more pays 500 coins, less pays 300. For example, fillAmount 0.4
                // with 1200 saved sets coin to 300 and TotalCoin to 1500.
                if(healthBar.fillAmount >= 0.5f)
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

            
            
            // Marks the finished level by writing 1 under lv1 to lv10, the keys of the desert set.
            if (LevelSelectionDesert.levelNo == 1)
            {
                PlayerPrefs.SetInt("lv1", 1);
            }
            else if (LevelSelectionDesert.levelNo == 2)
            {
                PlayerPrefs.SetInt("lv2", 1);
            }
            else if (LevelSelectionDesert.levelNo == 3)
            {
                PlayerPrefs.SetInt("lv3", 1);
            }
            else if (LevelSelectionDesert.levelNo == 4)
            {
                PlayerPrefs.SetInt("lv4", 1);
            }
            else if (LevelSelectionDesert.levelNo == 5)
            {
                PlayerPrefs.SetInt("lv5", 1);
            }
            else if (LevelSelectionDesert.levelNo == 6)
            {
                PlayerPrefs.SetInt("lv6", 1);
            }
            else if (LevelSelectionDesert.levelNo == 7)
            {
                PlayerPrefs.SetInt("lv7", 1);
            }
            else if (LevelSelectionDesert.levelNo == 8)
            {
                PlayerPrefs.SetInt("lv8", 1);
            }
            else if (LevelSelectionDesert.levelNo == 9)
            {
                PlayerPrefs.SetInt("lv9", 1);
            }
            else if (LevelSelectionDesert.levelNo == 10)
            {
                
                PlayerPrefs.SetInt("lv10", 1);

            }
        }
    }
    public void Pause()
    {
        // Pause does not stop time itself; the LoadAd started below sets timeScale to 0 after its
        // waits.
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        pausePanel.SetActive(true);
        player2.SetActive(false);
        Control.SetActive(false);
        ui.SetActive(false);
        radarSyatem.enabled = false;
        health.SetActive(false);
        pauseBtn.SetActive(false);

        // Pause does not check adBool, so every pause starts LoadAd again.
        StartCoroutine("LoadAd");

    }
    /// <summary>
    /// Undoes both Pause and the timeScale of 0 that LoadAd leaves behind. A LoadAd still waiting
    /// is stopped, so it cannot freeze the resumed game.
    /// </summary>
    public void Resume()            //Unpause the game
    {
        StopCoroutine("LoadAd");
        // Hides the loading overlay in case LoadAd was stopped before it could hide it.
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
        // timeScale is reset before reloading the current scene by its build index, because the
        // global value would otherwise stay at 0 in the new scene.
        Time.timeScale = 1f;   
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void Home()              //Go to main Menu
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Loads build index 0; the scene change happens after this method returns, so setting
        // timeScale on the next line still takes effect.
        SceneManager.LoadScene(0);
        Time.timeScale = 1f;
    }
    public void Next()             //Go to the level selection
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Loads the desert level selection scene by name, which must be in the build settings.
        SceneManager.LoadScene("LevelSelectionDesert");
    }
    public void More()              //To link my company
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    /// <summary>
    /// Shows the loading overlay, swaps the top banner for a full ad after one second, then
    /// restores the banner and sets timeScale to 0 so the paused or ended game stays frozen. Its
    /// waits run on scaled time, so if timeScale is already 0 it never gets past the first wait.
    /// </summary>
    IEnumerator LoadAd()
    {
        adLoading.SetActive(true);

        AdsManager.Instance.HideAdmobBanner_TopLeft();

        yield return new WaitForSeconds(1f);

        AdsManager.Instance.GamePlayAd();

        yield return new WaitForSeconds(0.1f);

        adLoading.SetActive(false);

        AdsManager.Instance.ShowBanner_TopLeft();

        // In this class Resume, Replay, Home and Start are what set timeScale back to 1.
        Time.timeScale = 0;
    }
    /// <summary>
    /// Counts down one second at a time and writes the time as "mm:ss", for example "10:00" or
    /// "02:05".
    /// </summary>
    public IEnumerator LevelTimeDisplay(int time)           //Level Time
    {
        int minute;
        minute = time / 60;
        while (time > 0)
        {
            // Decrements before drawing, so a start of 121 first shows 02:00 and the last value
            // shown is 00:00.
            time--;
            minute = time / 60;
            if (time >= 60)
            {
                // time - (time / 60) * 60 is the seconds part, time mod 60; for example 545 gives
                // minute 9 and seconds 5, drawn as 09:05, and 130 gives 02:10.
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
                // Below a minute, minute is 0, so the text is 00: followed by the seconds, such as
                // 00:45 for 45.
                timer.text = "0" + minute + ":" + time.ToString();
            }

            else
            {
                timer.text = "0" + minute + ":" + "0" + time.ToString();
            }


            // WaitForSeconds uses scaled time, so the countdown halts while LoadAd's freeze holds
            // timeScale at 0.
            yield return new WaitForSeconds(1);
        }
        // Reached only after the last second; Update turns this into a failure on the next frame.
        TimeOver = true;

    }
}
