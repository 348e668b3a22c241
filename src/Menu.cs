/*
 * Runs the main menu. Buttons play the click sound and then change scene, open an external page,
 * or swap which panel is visible; the two side ad objects are hidden whenever the main panel goes
 * away. The menu also owns the static musicCheck flag, which the other screens read in their Start
 * to switch their music object. Update applies it here every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class Menu : MonoBehaviour
{

    public GameObject mainPanel,exitPanel,settingsPanel,leftAd,rightAd;
    /// <summary>
    /// Set to false on every Start and to true only when Play is pressed.
    /// </summary>
    public static bool mainCheck;
    public GameObject MusicOnPic, MusicOffPic;
    private GameObject audioSource;
    public AudioClip click;
    /// <summary>
    /// Start sets this back to true each time the menu scene starts, which matches soundToggle's
    /// starting value.
    /// </summary>
    public static bool musicCheck;
    public GameObject music;
	private static Menu instance;
	public static Menu Instance { get { return instance; } }
	// Use this for initialization
	void Start ()
    {
		instance = this;
        musicCheck = true;
        audioSource = GameObject.Find ("Click");
        Time.timeScale = 1;
        mainCheck = false;
        // Arriving with GunSeletion.isFromStore set clears that flag and calls ShowBanner_TopLeft.
        // Any other arrival sets GunSeletion.Counter to 6 instead.
        if (GunSeletion.isFromStore)
        {
            GunSeletion.isFromStore = false;
            AdsManager.Instance.ShowBanner_TopLeft ();
        }
        else {
            GunSeletion.Counter = 6;
        }
    }
    /// <summary>
    /// An instance field, so it is true again on each load, in step with musicCheck after Start.
    /// </summary>
    bool soundToggle = true;
    // Update is called once per frame
    void Update()
    {
        if (musicCheck == true) {
            music.SetActive (true);
        } else {
            music.SetActive (false);
        }
    }

    public void Play()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        mainCheck = true;
        SceneManager.LoadScene ("SceneSelection");
    }
    public void Rate()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.critical.secret.commando.mission");
    }
    public void More()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
    public void PrivacyPolicy()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("http://sample-studio.example/2018/09/privacy-policy-letter.html");
    }
    public void Store()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("Store");
    }
    public void Exit()
    {
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		mainPanel.SetActive(false);
		exitPanel.SetActive(true);
		leftAd.SetActive (false);
		rightAd.SetActive (false);
		// The exit panel stays up with both side ad objects hidden. No restores them, and Yes
		// quits.
		AdsManager.Instance.ShowUnityInterstitial ();  
    }
    public void Yes()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.Quit();
    }
    public void No()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        exitPanel.SetActive(false);
        mainPanel.SetActive(true);		
		leftAd.SetActive (true);
		rightAd.SetActive (true);
    }
	public void Settings()
	{
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        mainPanel.SetActive(false);
		settingsPanel.SetActive(true);
		leftAd.SetActive (false);
		rightAd.SetActive (false);
	}
	public void Music()
	{
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Example: from true, one press gives false, clears musicCheck and shows MusicOffPic.
        // Update then deactivates the music object on the next frame.
        soundToggle = !soundToggle;
        if (soundToggle == true) {
            musicCheck = true;
            MusicOnPic.SetActive (true);
            MusicOffPic.SetActive (false);
        } else {
            musicCheck = false;
            MusicOffPic.SetActive (true);
            MusicOnPic.SetActive (false);
        }
    }
    /// <summary>
    /// Undoes Settings: the settings panel closes, and the main panel and both side ad objects
    /// return.
    /// </summary>
    public void Back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        settingsPanel.SetActive(false);
        mainPanel.SetActive(true);
        leftAd.SetActive (true);
        rightAd.SetActive (true);
    }
}
