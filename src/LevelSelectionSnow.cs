/*
 * Handles the snow level-select screen. Every frame it deactivates a level's object once the saved
 * key of the level before it is 1, using keys lv21 to lv29. Each LevelN handler stores N in the
 * static levelNo, shows the ad-loading overlay, hides the top-left banner and begins levelLoad.
 * levelLoad makes the interstitial and banner calls and then loads GamePlaySnow. Start must run
 * before any other member, since it supplies the click-sound object and the level objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class LevelSelectionSnow : MonoBehaviour
{
    /// <summary>
    /// Start fills this in, so it stays null before this component has started.
    /// </summary>
    public static LevelSelectionSnow Instance { get { return instance; } }
    public GameObject loading, adLoading ;
    /// <summary>
    /// Kept static so the chosen level, 1 to 10, remains readable after the scene is replaced. It
    /// returns to 0 whenever Start runs.
    /// </summary>
    static public int levelNo = 0;
	/// <summary>
	/// Objects found by the names "2" to "10". Level 1 has no object here.
	/// </summary>
	GameObject l2, l3, l4, l5, l6, l7, l8, l9, l10;
    public AudioClip click;
    private GameObject audioSource;
	public GameObject music;
	private static LevelSelectionSnow instance;
    // Use this for initialization
    void Start()
    {
        instance = this;
		// Whether music plays depends on Menu.musicCheck as it stands when this scene starts.
		if (Menu.musicCheck == true) {
			music.SetActive (true);
		} else {
			music.SetActive (false);
		}
        audioSource = GameObject.Find ("Click");
        // The waits in levelLoad count scaled time, so a timeScale of 0 inherited from a previous
        // scene would freeze them. Setting it to 1 prevents that.
        Time.timeScale = 1;
        loading.SetActive(false);
        levelNo = 0;
		// Inactive objects cannot be found this way, so each named object must be active at scene
		// start.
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
		// Unsaved keys come back as 0 and leave their object shown. Subtracting 20 from the key
		// number gives the earlier level: lv28 == 1 hides l9, the object named "9".
		if (PlayerPrefs.GetInt ("lv21") == 1) {
			l2.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv22") == 1) {
			l3.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv23") == 1) {
			l4.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv24") == 1) {
			l5.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv25") == 1) {
			l6.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv26") == 1) {
			l7.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv27") == 1) {
			l8.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv28") == 1) {
			l9.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("lv29") == 1) {
			l10.SetActive (false);
		}
	}
    /// <summary>
    /// Returns to the mode screen. Nothing here touches ads or levelNo.
    /// </summary>
    public void Back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("SceneSelection");
    }

    public void Level1()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // levelLoad begins with its 1 s yield, so starting it first still lets levelNo and the
        // overlay be set before it continues.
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
    /// Roughly 1.1 s of scaled time passes from the button press to the scene change.
    /// </summary>
    IEnumerator levelLoad()
    {
		yield return new WaitForSeconds (1f);
        AdsManager.Instance.ShowAdmobInterstitial();
        yield return new WaitForSeconds(0.1f);
        adLoading.SetActive(false);
        loading.SetActive(true);		
		// Shows both left-side banners again just before GamePlaySnow loads.
		AdsManager.Instance.ShowBanner_TopLeft ();
		AdsManager.Instance.ShowBanner_BottomLeft ();
		SceneManager.LoadScene("GamePlaySnow");
    }
}
