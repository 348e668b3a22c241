/*
 * Runs one level of the snow mode and its end screens. Awake reads LevelSelectionSnow.levelNo to
 * place the player, activate one level object and set the enemy total and the countdown length.
 * Start restores music and weapon ownership from PlayerPrefs, then starts the LevelTimeDisplay
 * countdown. Update counts objects tagged "Enemy" every frame and picks one end screen: failed
 * when time is over or lvlFailed is set, cleared when no enemies are left, health is above zero
 * and time remains; a clear pays coins once and saves an unlock key. The pause and end screens all
 * start LoadAd, which shows an ad and then sets timeScale to 0; resume, restart and home set it
 * back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlaySnow : MonoBehaviour
{
    /// <summary>
    /// Awake activates the one of these that matches levelNo 1 to 10; it never deactivates the
    /// rest, so they keep the state they have in the scene.
    /// </summary>
    public GameObject lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9,lv10;
    public GameObject player2;
    public GameObject playerTag;
    public GameObject Heath;
    public GameObject Pusebtn;
    public Image healthbar;
    public Text remaining_enemy; 
    public GameObject cleared, paused, failed, Control, ui, adLoading;
    GameObject[] enemies;
    public Text timer;
    public Text LevelScore;
    /// <summary>
    /// Public and static, so it outlives scene loads and can be set from outside this class; Start
    /// resets it to false so a failure from the last play does not end the new level on its first
    /// frame.
    /// </summary>
    public static bool lvlFailed;
    private bool clear;
    private bool TimeOver;
    /// <summary>
    /// Only used as the denominator of the remaining-enemy label; the clear test looks at the live
    /// count instead.
    /// </summary>
    private int totalenemy;
	/// <summary>
	/// Countdown length in seconds, 60 × n + 1 for level n: level 1 gets 121, which
	/// LevelTimeDisplay first shows as 02:00 after its first decrement.
	/// </summary>
	private int timeLeft;
    public RadarSystem radarSyatem;
    /// <summary>
    /// Set in Start, not Awake, so a script reading Instance in its own Awake still sees the value
    /// left from earlier, possibly null.
    /// </summary>
    private static GamePlaySnow instance;
    public static GamePlaySnow Instance
    {
        get { return instance; }
    }

    public AudioClip click;
    GameObject audioSource;

    public static int dmd;
    public static int cash;
    /// <summary>
    /// Award of the current clear, shown on the cleared screen; being static and not reset in
    /// Start, it keeps the last value until the next clear.
    /// </summary>
    public static int coin;
    /// <summary>
    /// SaveCoins holds the running total read from "TotalCoin" in Start; a clear adds coin to it
    /// and writes it straight back.
    /// </summary>
    public static int SaveCoins, SaveCash, SaveDmd;

    /// <summary>
    /// Guards the coin award: the clear branch in Update runs on every frame after the last enemy
    /// is gone, but coins are added only on the first.
    /// </summary>
    bool goldCheck;
    /// <summary>
    /// Shared by both end screens, so whichever of failed or cleared is reached first is the only
    /// one shown.
    /// </summary>
    bool endScreenShown;




    private void Awake()
    {



        player2 = GameObject.FindGameObjectWithTag("Player");


        // A levelNo outside 1 to 10 matches no branch: nothing is placed, totalenemy and timeLeft
        // stay 0, and LevelTimeDisplay(0) sets TimeOver at once, so the level fails on the first
        // Update.
        if (LevelSelectionSnow.levelNo == 1)
        {
            playerTag.transform.position = new Vector3(38.62f, -27.856f, 222.43f);
            // Only the y angle comes from the level table; x and z are copied from this object's
            // own rotation.
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y = 0f;
            playerTag.transform.rotation = Quaternion.Euler(euler);
            lv1.SetActive(true);
            totalenemy = 2;
            timeLeft = 121;
        }
        else if (LevelSelectionSnow.levelNo == 2)
        {
            playerTag.transform.position = new Vector3(-127.132f, -18.70f, 229.2f);
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y = 90f;
            playerTag.transform.rotation = Quaternion.Euler(euler);
            lv2.SetActive(true);
            totalenemy = 4;
            timeLeft = 181;
        }
        else if (LevelSelectionSnow.levelNo == 3)
        {
            playerTag.transform.position = new Vector3(-20.35f, -18.730f, 242.10f);
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y = 0f;
            playerTag.transform.rotation = Quaternion.Euler(euler);
            lv3.SetActive(true);
            totalenemy = 6;
            timeLeft = 241;
        }
        else if (LevelSelectionSnow.levelNo == 4)
        {
            playerTag.transform.position = new Vector3(24.8f, -19.283f, 273.8f);
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y = 0f;
            playerTag.transform.rotation = Quaternion.Euler(euler);
            lv4.SetActive(true);
            totalenemy = 8;
            timeLeft = 301;
        }
        else if (LevelSelectionSnow.levelNo == 5)
        {
            playerTag.transform.position = new Vector3(16.11f, -15.56f, 344.2057f);
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y = 270f;
            playerTag.transform.rotation = Quaternion.Euler(euler);
            lv5.SetActive(true);
            totalenemy = 9;
            timeLeft = 361;
        }
        else if (LevelSelectionSnow.levelNo == 6)
        {
            playerTag.transform.position = new Vector3(-41.13127f, -15.52f, 346.2f);
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y = 180f;
            playerTag.transform.rotation = Quaternion.Euler(euler);
            lv6.SetActive(true);
            totalenemy = 10;
            timeLeft = 421;
        }
        else if (LevelSelectionSnow.levelNo == 7)
        {
            playerTag.transform.position = new Vector3(-19.61f, -15.52f, 338.09f);
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y = 180f;
            playerTag.transform.rotation = Quaternion.Euler(euler);
            lv7.SetActive(true);
            totalenemy = 10;
            timeLeft = 481;
        }
        else if (LevelSelectionSnow.levelNo == 8)
        {
            playerTag.transform.position = new Vector3(-27.9738f, -18.71f, 230.00f);
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y = 270f;
            playerTag.transform.rotation = Quaternion.Euler(euler);
            lv8.SetActive(true);
            totalenemy = 10;
            timeLeft = 541;
        }
        else if (LevelSelectionSnow.levelNo == 9)
        {
            playerTag.transform.position =new Vector3(-18.67914f, -18.77f, 295.241f);
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y = 0f;
            playerTag.transform.rotation = Quaternion.Euler(euler);
            lv9.SetActive(true);
            totalenemy = 11;
            timeLeft = 601;
        }
        else if (LevelSelectionSnow.levelNo == 10)
        {
            playerTag.transform.position = new Vector3(-18.19855f, -15.519f, 340.7433f);
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y = 90f;
            playerTag.transform.rotation = Quaternion.Euler(euler);
            lv10.SetActive(true);
            totalenemy = 12;
            timeLeft = 661;
        }
    }
    
    // Start is called before the first frame update
    void Start()
    {
        instance = this;

        if (Menu.musicCheck == true)
            Music.SetActive(true);
        else
            Music.SetActive(false);



        goldCheck = false;
        // Loaded before any clear so the award in Update adds to the stored total rather than
        // replacing it.
        SaveCoins = PlayerPrefs.GetInt("TotalCoin");
        endScreenShown = false;
        lvlFailed = false;
        audioSource = GameObject.Find("Click");

        clear = false;

        // timeScale survives scene loads, and next and scene load new scenes while LoadAd may have
        // left it at 0, so each level starts by setting it to 1.
        Time.timeScale = 1;

        #region Weapons


        M41 = M4.GetComponent<WeaponBehavior>();
        ShootGun1 = ShootGun.GetComponent<WeaponBehavior>();
        M51 = M5.GetComponent<WeaponBehavior>();
        Ak471 = Ak47.GetComponent<WeaponBehavior>();
        Sniper1 = Sniper.GetComponent<WeaponBehavior>();

        // Every weapon starts unowned; each one whose PlayerPrefs key is 1 is then switched on,
        // and a key never written reads as 0, so weapons not bought stay off.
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

        #endregion

        player2 = GameObject.FindGameObjectWithTag("Player");

        // Started after Awake has set timeLeft, so the countdown uses this level's length.
        StartCoroutine(LevelTimeDisplay(timeLeft));

        AdsManager.Instance.HideAdmobBanner_BottomLeft();
    }

    // Update is called once per frame
    void Update()
    {
        // FindGameObjectsWithTag returns only active objects, so an enemy that is destroyed or
        // deactivated drops out of the count; with one of level 1's two left the label reads "1  /
        // 2".
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        remaining_enemy.text = enemies.Length + "  / " + totalenemy.ToString();
        // Routes running out of time through the same failed branch as a failure flagged from
        // elsewhere.
        if (TimeOver)
            lvlFailed =true;
        // endScreenShown makes this run once. Without it, LoadAd would be restarted every frame.
        if (lvlFailed && !endScreenShown)
        {
            failed.SetActive(true);
            cleared.SetActive(false);
            paused.SetActive(false);
            radarSyatem.enabled = false;
            Control.SetActive(false);
            ui.SetActive(false);
            Heath.SetActive(false);
            Pusebtn.SetActive(false);
            endScreenShown = true;

            // Started by name so that resume's StopCoroutine("LoadAd") can stop it; the string
            // form only stops coroutines that were started by name.
            StartCoroutine("LoadAd");
        }

        // clear is set further down, so the cleared screen appears one frame after the last enemy
        // goes.
        if (clear && !endScreenShown)
        {
            LevelScore.text = coin.ToString();
            cleared.SetActive(true);
            failed.SetActive(false);
            paused.SetActive(false);
            radarSyatem.enabled = false;
            Control.SetActive(false);
            ui.SetActive(false);
            Heath.SetActive(false);
            Pusebtn.SetActive(false);
            endScreenShown = true;

            StartCoroutine("LoadAd");
        }
        // Requiring health above zero and time not over means a level with an empty health bar or
        // an ended clock is never counted as cleared, even with no enemies left.
        if (enemies.Length <= 0 && healthbar.fillAmount > 0f && !TimeOver)
        {
            clear = true;
            print("clear");
            if (!goldCheck)
            {
                // A health bar at least half full pays 500, anything lower 300; e.g. fill 0.4 with
                // 1000 saved gives a stored total of 1300.
                if (healthbar.fillAmount >= 0.5f)
                {
                    coin = 500;
                }
                else
                    coin = 300;

                SaveCoins = SaveCoins + coin;
                PlayerPrefs.SetInt("TotalCoin", SaveCoins);

                goldCheck = true;
            }


            // The unlock key number is levelNo + 20, so clearing level 1 writes "lv21" and level
            // 10 writes "lv30"; this runs on every frame the clear holds, and writing 1 again
            // changes nothing.
            if (LevelSelectionSnow.levelNo == 1)
            {
                PlayerPrefs.SetInt("lv21", 1);
                print("pak");
            }
            else if (LevelSelectionSnow.levelNo == 2)
            {

                PlayerPrefs.SetInt("lv22", 1);

            }
            else if (LevelSelectionSnow.levelNo == 3)
            {
                PlayerPrefs.SetInt("lv23", 1);
            }
            else if (LevelSelectionSnow.levelNo == 4)
            {
                PlayerPrefs.SetInt("lv24", 1);
            }
            else if (LevelSelectionSnow.levelNo == 5)
            {
                PlayerPrefs.SetInt("lv25", 1);
            }
            else if (LevelSelectionSnow.levelNo == 6)
            {
                PlayerPrefs.SetInt("lv26", 1);

            }
            else if (LevelSelectionSnow.levelNo == 7)
            {
                PlayerPrefs.SetInt("lv27", 1);

            }
            else if (LevelSelectionSnow.levelNo == 8)
            {
                PlayerPrefs.SetInt("lv28", 1);

            }
            else if (LevelSelectionSnow.levelNo == 9)
            {
                PlayerPrefs.SetInt("lv29", 1);

            }
            else if (LevelSelectionSnow.levelNo == 10)
            {
                PlayerPrefs.SetInt("lv30", 1);

            }
        }
    }
    private WeaponBehavior M41, ShootGun1, M51, Ak471, Sniper1;
    public GameObject M4, ShootGun, M5, Ak47, Sniper;

    public GameObject Music;
    /// <summary>
    /// Leaves timeScale as LoadAd set it; this class's Start sets it back to 1 when a level loads
    /// again.
    /// </summary>
    public void next()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("LevelSelectionSnow");
    }
    public void resume()
    {
        // Pausing never set timeScale to 0 itself; LoadAd did. Resume stops a LoadAd still waiting,
        // so it cannot freeze the game later, and sets timeScale back to 1 before the controls come
        // back.
        StopCoroutine("LoadAd");
        adLoading.SetActive(false);
        AdsManager.Instance.ShowBanner_TopLeft();
        Time.timeScale = 1;
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        ui.SetActive(true);
        paused.SetActive(false);
        player2.SetActive(true);
        Control.SetActive(true);
        Heath.SetActive(true);
        Pusebtn.SetActive(true);
        radarSyatem.enabled = true;

    }
    /// <summary>
    /// Hides the player object and all controls but does not stop time; the game keeps running
    /// through LoadAd's waits of about 1.1 seconds before it freezes.
    /// </summary>
    public void Paused()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        paused.SetActive(true);
        player2.SetActive(false);
        Control.SetActive(false);
        ui.SetActive(false);
        radarSyatem.enabled = false;
        Heath.SetActive(false);
        Pusebtn.SetActive(false);

        StartCoroutine("LoadAd");
       
    }
    /// <summary>
    /// Reloads the current scene by build index, so Awake and Start run again and set up the same
    /// level from the unchanged static LevelSelectionSnow.levelNo.
    /// </summary>
    public void restart()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void scene()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("SceneSelection");
    }
    /// <summary>
    /// LoadScene completes the switch later, so the timeScale line after it still runs before the
    /// new scene starts.
    /// </summary>
    public void home()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene(0);

        Time.timeScale = 1;
    }
    public void more()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }


    /// <summary>
    /// WaitForSeconds counts scaled time, so the freeze must be the last step; with timeScale
    /// already 0 the first wait would never end. The total delay before the freeze is about 1.1
    /// seconds.
    /// </summary>
    IEnumerator LoadAd()
    {
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft();
        yield return new WaitForSeconds(1);
        AdsManager.Instance.GamePlayAd();
        yield return new WaitForSeconds(0.1f);
        adLoading.SetActive(false);
        AdsManager.Instance.ShowBanner_TopLeft();
        Time.timeScale = 0;
    }

    /// <summary>
    /// Counts down one second per step and writes "mm:ss" to the label. It sets TimeOver only when
    /// time reaches 0.
    /// </summary>
    public IEnumerator LevelTimeDisplay(int time)
    {
        // minute is the whole minutes left, taken again after each decrement.
        int minute = time / 60;
        // Each pass decrements before drawing, so from 121 the labels run 02:00 down to 00:00, and
        // TimeOver is set one second after 00:00 appears.
        while (time > 0)
        {
            time--;
            minute = time / 60;
            // Seconds are time minus whole minutes: 74 gives "01:14", 64 gives "01:04" through the
            // zero-padded branch, and 8 gives "00:08".
            if (time >= 60)
			{
                if (time - (time / 60) * 60 > 9)
                    timer.text = minute.ToString("00") + ":" + (time - (time / 60) * 60);
                else
                    timer.text = minute.ToString("00") + ":0" + (time - (time / 60) * 60);
            }
            else
			{
                if (time <= 9)
                    timer.text = "0" + minute + ":0" + time;
                else
                    timer.text = "0" + minute + ":" + time;
            }
            yield return new WaitForSeconds(1f);
        }

        TimeOver = true;

    }
}
