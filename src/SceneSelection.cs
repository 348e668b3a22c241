/*
 * Lets the player pick snow, desert or green mode. Start clears all three static flags, and each
 * mode button sets only its own flag before loading that mode's level-select scene. So at most one
 * flag is true when this screen is left through a mode button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Monetization;
using GoogleMobileAds.Api;

public class SceneSelection : MonoBehaviour
{
    public static bool snowCheck, desertCheck, greenCheck;
    public static SceneSelection Instance { get { return instance; } }
    public AudioClip click;
    private GameObject audioSource;
    public GameObject Music;
    private static SceneSelection instance;
    // Use this for initialization
    void Start()
    {
        instance = this;
        audioSource = GameObject.Find ("Click");
        snowCheck = false;
        desertCheck = false;
        greenCheck = false;
        Time.timeScale = 1;
        // The music object mirrors Menu.musicCheck as it stands on entry.
        if (Menu.musicCheck == true) {
            Music.SetActive (true);
        } else {
            Music.SetActive (false);
        }
        // Coming back with GunSeletion.isFromStore set clears the flag and calls the top-left
        // banner method. Unlike Menu, there is no branch that changes GunSeletion.Counter.
        if (GunSeletion.isFromStore)
        {
            GunSeletion.isFromStore = false;
            AdsManager.Instance.ShowBanner_TopLeft ();
        }
    }

    public void SnowMode()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        snowCheck = true;
        SceneManager.LoadScene("LevelSelectionSnow");
    }
    public void DesertMode()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        desertCheck = true;
        SceneManager.LoadScene("LevelSelectionDesert");
    }
    public void GreenMode()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        greenCheck = true;
        SceneManager.LoadScene("LevelSelectionGreen");
    }
    public void Back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("MainMenu");
    }
}
