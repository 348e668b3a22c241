/*
 * Runs the green level-select screen. Update hides a level's object once the saved key of the
 * preceding level equals 1. This screen reads keys lv11 to lv19, keeping its saved progress apart
 * from the other modes. A LevelN button plays the click, records N in the static levelNo, raises
 * the ad-loading overlay, hides the top-left banner and starts levelLoad. After its waits and ad
 * calls, levelLoad opens GamePlayGreen. Start has to run first, because the click object and every
 * level object are found there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class LevelSelectionGreen : MonoBehaviour
{
    /// <summary>
    /// Null until Start assigns it, so callers must wait until this scene has started.
    /// </summary>
    public static LevelSelectionGreen Instance { get { return instance; } }
    public GameObject loading, adLoading;
    /// <summary>
    /// Static, so its value survives the load of GamePlayGreen. Start clears it to 0 on every
    /// visit.
    /// </summary>
    static public int levelNo = 0;
    /// <summary>
    /// The objects named "2" through "10". Level 1 has no matching field and is never hidden.
    /// </summary>
    GameObject l2, l3, l4, l5, l6, l7, l8, l9, l10;
    public AudioClip click;
    private GameObject audioSource;
    public GameObject music;
    private static LevelSelectionGreen instance;
    // Use this for initialization
    void Start()
    {
        instance = this;
        // The music object follows Menu.musicCheck, checked once at start rather than every frame.
        if (Menu.musicCheck == true)
        {
            music.SetActive(true);
        } else {
            music.SetActive(false);
        }
        audioSource = GameObject.Find ("Click");
        // Forces normal time, since both waits in levelLoad use scaled time and would never end at
        // a timeScale of 0.
        Time.timeScale = 1;
        loading.SetActive(false);
        levelNo = 0;
        // Each name must belong to an active object at this moment, because GameObject.Find skips
        // inactive ones and would leave the field null.
        l2 = GameObject.Find ("2");
        l3 = GameObject.Find ("3");
        l4 = GameObject.Find ("4");
        l5 = GameObject.Find ("5");
        l6 = GameObject.Find ("6");
        l7 = GameObject.Find ("7");
        l8 = GameObject.Find ("8");
        l9 = GameObject.Find ("9");
        l10 = GameObject.Find ("10");
    }

    // Update is called once per frame
    void Update()
    {
        // A key that was never written reads as 0, so its object stays visible. The key number
        // minus 10 gives the previous level: lv15 == 1, for instance, hides l6, named "6".
        if (PlayerPrefs.GetInt("lv11") == 1)
        {
            l2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv12") == 1)
        {
            l3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv13") == 1)
        {
            l4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv14") == 1)
        {
            l5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv15") == 1)
        {
            l6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv16") == 1)
        {
            l7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv17") == 1)
        {
            l8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv18") == 1)
        {
            l9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv19") == 1)
        {
            l10.SetActive(false);
        }
    }

    /// <summary>
    /// Goes back to the mode screen. No ad call is made and levelNo is left alone.
    /// </summary>
    public void Back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("SceneSelection");
    }

    public void Level1()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // The coroutine is started by its name string, and it first yields on a 1 s wait. So the
        // assignments below finish before any of its later steps run.
        StartCoroutine("levelLoad");
        levelNo = 1;
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft ();
    }
    public void Level2()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        StartCoroutine("levelLoad");
        levelNo = 2;
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft ();
    }
    public void Level3()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        StartCoroutine("levelLoad");
        levelNo = 3;
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft ();
    }
    public void Level4()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        StartCoroutine("levelLoad");
        levelNo = 4;
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft ();
    }
    public void Level5()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        StartCoroutine("levelLoad");
        levelNo = 5;
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft ();
    }
    public void Level6()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        StartCoroutine("levelLoad");
        levelNo = 6;
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft ();
    }
    public void Level7()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        StartCoroutine("levelLoad");
        levelNo = 7;
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft ();
    }
    public void Level8()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        StartCoroutine("levelLoad");
        levelNo = 8;
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft ();
    }
    public void Level9()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        StartCoroutine("levelLoad");
        levelNo = 9;
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft ();
    }
    public void Level10()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        StartCoroutine("levelLoad");
        levelNo = 10;
        adLoading.SetActive(true);
        AdsManager.Instance.HideAdmobBanner_TopLeft ();
    }
    /// <summary>
    /// Waits 1 s, calls the interstitial, then waits 0.1 s more before swapping adLoading for
    /// loading.
    /// </summary>
    IEnumerator levelLoad()
    {
		yield return new WaitForSeconds (1f);
        AdsManager.Instance.ShowAdmobInterstitial();
        yield return new WaitForSeconds(0.1f);
        adLoading.SetActive(false);
        loading.SetActive(true);		
		// Restores the top-left banner hidden when the level was picked and adds the bottom-left
		// one, then loads the gameplay scene.
		AdsManager.Instance.ShowBanner_TopLeft ();
		AdsManager.Instance.ShowBanner_BottomLeft ();
		SceneManager.LoadScene("GamePlayGreen");
    }
}
