/*
 * Drives the desert level-select screen. Each frame, it hides the object for a level once the
 * saved key of the level before it is 1. Each LevelN button stores N in the static levelNo, shows
 * the ad-loading overlay and starts the levelLoad coroutine. That coroutine waits, calls the
 * AdsManager interstitial and banner methods, swaps the overlays and loads GamePlayDesert. Start
 * must run before Update or any button, because it finds the click-sound object and the level
 * objects those members use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class LevelSelectionDesert : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so it reads null until this component's Start has run.
    /// </summary>
    public static LevelSelectionDesert Instance { get { return instance; } }
    public GameObject loading, adLoading ;
    /// <summary>
    /// Static, so the chosen number (1 to 10) outlives this scene's objects when LoadScene replaces
    /// them. Start resets it to 0 each time the scene opens.
    /// </summary>
    static public int levelNo = 0;
	/// <summary>
	/// These hold the objects named "2" to "10". There is no field for level 1, so nothing is ever
	/// hidden for it.
	/// </summary>
	GameObject l2, l3, l4, l5, l6, l7, l8, l9, l10;
    public AudioClip click;
    private GameObject audioSource;
    public GameObject music;
    private static LevelSelectionDesert instance;
	// Use this for initialization
    void Start()
    {
        instance = this;
        // Menu.musicCheck is read only once here, so a change made elsewhere later does not reach
        // this screen until it reloads.
        if (Menu.musicCheck == true) {
            music.SetActive (true);
        } else {
            music.SetActive (false);
        }
        audioSource = GameObject.Find ("Click");
        // WaitForSeconds counts scaled time, so a timeScale of 0 carried in from another scene
        // would stall levelLoad forever. Resetting it here prevents that.
        Time.timeScale = 1;
        loading.SetActive(false);
        levelNo = 0;
		// GameObject.Find returns only active objects, so each of these must be active when the
		// scene starts. Otherwise the field is null and Update fails once that level's key reads
		// 1.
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
	void Update() {
		// PlayerPrefs.GetInt gives 0 for a key never saved, so a fresh install leaves every object
		// active. Key lvN hides the object for level N+1; for example, lv3 == 1 deactivates l4,
		// the object named "4".
		if (PlayerPrefs.GetInt ("lv1") == 1) {
			l2.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv2") == 1) {
			l3.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv3") == 1) {
			l4.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv4") == 1) {
			l5.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv5") == 1) {
			l6.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv6") == 1) {
			l7.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv7") == 1) {
			l8.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv8") == 1) {
			l9.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv9") == 1) {
			l10.SetActive (false);
		}
	}
    /// <summary>
    /// Leaves for the mode screen without touching levelNo or any ad call.
    /// </summary>
    public void Back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("SceneSelection");
    }

    public void Level1()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // StartCoroutine by name runs levelLoad only up to its first yield, the 1 s wait. So
        // levelNo, the overlay and the banner hide are all done before the coroutine continues.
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
    /// About 1.1 s of scaled time passes: 1 s before the interstitial call, then 0.1 s before the
    /// overlays swap and the scene loads.
    /// </summary>
    IEnumerator levelLoad()
    {
		yield return new WaitForSeconds (1f);
        AdsManager.Instance.ShowAdmobInterstitial();
        yield return new WaitForSeconds(0.1f);
        adLoading.SetActive(false);
        loading.SetActive(true);		
		// The top-left banner hidden by the button is shown again here, together with the
		// bottom-left one, just before the scene change.
		AdsManager.Instance.ShowBanner_TopLeft ();
		AdsManager.Instance.ShowBanner_BottomLeft ();
		SceneManager.LoadScene("GamePlayDesert");
    }
}
