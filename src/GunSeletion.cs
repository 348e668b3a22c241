/*
 * Runs a weapon shop screen. Eight show methods (Pistols, Knifes, Katanas, M4s, M5s, shootguns,
 * snipers, Ak47s) each switch on one weapon model and its panel and switch off the other seven of
 * each. Update then reads which panel is active to set one shared set of Buy, Select, Lock, Unlock
 * and price widgets and the static Counter. The coin balance and ownership live only in
 * PlayerPrefs, "TotalCoin" plus one key per buyable weapon, so Update rereads them every frame and
 * Buyguns writes them directly. Start opens on the pistol; select and Back leave the scene after
 * setting static flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GunSeletion : MonoBehaviour
{
    /// <summary>
    /// Buybtn, Gunprize, Unlock, Lock and btnSelect are a single set shared by every weapon; only
    /// Update sets them, from the active panel.
    /// </summary>
    public GameObject M4, M5, ShootGun, Ak47, Sniper, Pistol, Knife, Katana, Buybtn, Gunprize, Unlock;
    public GameObject Lock, btnSelect;
    public GameObject M4panel, M5panel, ShootGunpanel, Ak47panel, Sniperpanel, Pistolpanel, Knifepanel, Katanapanel;
    /// <summary>
    /// Static copy of the "TotalCoin" balance, refreshed every frame in Update.
    /// </summary>
    public static int Totalcoins;
    public GameObject UnabletoBuyPanel, BuyCoinPanel, sucessfullbuy;
    int coin, Totalcoin;
   /// <summary>
   /// False on Start; select sets it to true as it leaves for the scene selection.
   /// </summary>
   public static bool storeCheck;
    public Text gunsprizetext;
    public  Text Totalcointext;
    public AudioClip click;
    GameObject audioSource;
    /// <summary>
    /// Number of the weapon on the open panel when it is owned: 1 M4, 2 shotgun, 3 M5, 4 AK47, 5
    /// sniper, 6 pistol, 7 knife, 8 katana. It changes only for owned weapons, so on a locked panel
    /// it keeps the previous number: after Start it is 6, and opening a locked M4 leaves it at 6.
    /// </summary>
    public static int Counter;
    /// <summary>
    /// Reset in Start; select and Back set it to true just after calling LoadScene, which still
    /// takes effect because the scene switch completes later.
    /// </summary>
    public static bool isFromStore;
    public GameObject Music;
    /// <summary>
    /// Set in Start, so reads of Instance made before then see an earlier value, possibly null.
    /// </summary>
    private static GunSeletion instance;
    public static GunSeletion Instance
    {
        get { return instance; }
    }
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        if (Menu.musicCheck == true)
            Music.SetActive(true);
        else
            Music.SetActive(false);
        // Must be found before Pistols is called below, since Pistols plays the click through it.
        audioSource = GameObject.Find("Click");
        storeCheck = false;
       // timeScale persists across scene loads and a gameplay scene may leave it at 0, so the shop
       // sets it back to 1.
       Time.timeScale = 1;
        // Counter starts at 1, but Pistols opens the pistol panel, so the first Update sets it to
        // 6.
        Counter = 1;
        Pistols();
        isFromStore = false;
        AdsManager.Instance.HideAdmobBanner_TopLeft();
    }

    // Update is called once per frame
    void Update()
    {
        // Reading the balance every frame shows a purchase the frame after Buyguns writes it, and
        // any change made elsewhere too.
        Totalcoins = PlayerPrefs.GetInt("TotalCoin");
        Totalcointext.text = Totalcoins.ToString();

        // Each block checks one panel; the show methods leave exactly one active, so normally one
        // block applies, and if several were active the last one's settings would win.
        if (M4panel.activeInHierarchy == true)
        {
            // An owned weapon shows Select and hides the price; an unowned one shows Buy, the lock
            // and its price.
            if (PlayerPrefs.GetInt("M4") == 1)
            {
                Buybtn.SetActive(false);
                btnSelect.SetActive(true);
                Lock.SetActive(false);
                Unlock.SetActive(true);
                Gunprize.SetActive(false);

                Counter = 1;
            }
            else
            {
                Buybtn.SetActive(true);
                btnSelect.SetActive(false);
                Gunprize.SetActive(true);
                Lock.SetActive(true);
                Unlock.SetActive(false);
                // Display only; Buyguns holds its own copy of 1000 for the M4, and the two numbers
                // must be changed together, as for every priced weapon.
                gunsprizetext.text = "1000";
            }
        }

        if (ShootGunpanel.activeInHierarchy == true)
        {
            if (PlayerPrefs.GetInt("Sgun") == 1)
            {
                Buybtn.SetActive(false);
                btnSelect.SetActive(true);
                Lock.SetActive(false);
                Unlock.SetActive(true);
                Gunprize.SetActive(false);
                Counter = 2;
            }
            else
            {
                Buybtn.SetActive(true);
                btnSelect.SetActive(false);
                Gunprize.SetActive(true);
                Lock.SetActive(true);
                Unlock.SetActive(false);
                gunsprizetext.text = "1500";
            }
        }


        if (M5panel.activeInHierarchy == true)
        {
            if (PlayerPrefs.GetInt("M5") == 1)
            {
                Buybtn.SetActive(false);
                btnSelect.SetActive(true);
                Gunprize.SetActive(false);
                Lock.SetActive(false);
                Unlock.SetActive(true);
                Counter = 3;

            }
            else
            {
                Buybtn.SetActive(true);
                btnSelect.SetActive(false);
                Lock.SetActive(true);
                Unlock.SetActive(false);
                Gunprize.SetActive(true);
                gunsprizetext.text = "2500";
            }
        }



        if (Ak47panel.activeInHierarchy == true)
        {
            if (PlayerPrefs.GetInt("Ak47") == 1)
            {
                Buybtn.SetActive(false);
                btnSelect.SetActive(true);
                Gunprize.SetActive(false);
                Lock.SetActive(false);
                Unlock.SetActive(true);
                Counter = 4;
            }
            else
            {
                Buybtn.SetActive(true);
                btnSelect.SetActive(false);
                Gunprize.SetActive(false);
                Lock.SetActive(true);
                Unlock.SetActive(false);
                Gunprize.SetActive(true);
                gunsprizetext.text = "3500";
            }
        }

        if (Sniperpanel.activeInHierarchy == true)
        {
            if (PlayerPrefs.GetInt("Sniper") == 1)
            {
                Buybtn.SetActive(false);
                btnSelect.SetActive(true);
                Lock.SetActive(false);
                Unlock.SetActive(true);
                Gunprize.SetActive(false);
                Counter = 5;
            }
            else
            {
                Buybtn.SetActive(true);
                btnSelect.SetActive(false);
                Lock.SetActive(true);
                Unlock.SetActive(false);
                Gunprize.SetActive(true);
                gunsprizetext.text = "10000";
            }
        }
        
        // Pistol, knife and katana read no PlayerPrefs key and have no Buyguns branch, so they
        // always show as unlocked and selectable.
        if (Pistolpanel.activeInHierarchy == true)
        {
           Unlock.SetActive(true);
            Buybtn.SetActive(false);
                btnSelect.SetActive(true);
                Lock.SetActive(false);
                Gunprize.SetActive(false);
            Counter = 6;

        }

       
        if (Knifepanel.activeInHierarchy == true)
        {
            Unlock.SetActive(true);
            Buybtn.SetActive(false);
                btnSelect.SetActive(true);
                Lock.SetActive(false);
                Gunprize.SetActive(false);
            Counter = 7;


        }
       

        if (Katanapanel.activeInHierarchy == true)
        {
            Unlock.SetActive(true);
            Buybtn.SetActive(false);
                btnSelect.SetActive(true);
                Lock.SetActive(false);
                Gunprize.SetActive(false);
            Counter = 8;

        }
    }

    /// <summary>
    /// The eight show methods share one pattern: one model and one panel on, all others off. The
    /// widgets and Counter follow only on the next Update, which reads the panel state. Pistols
    /// also runs from Start.
    /// </summary>
    public void Pistols()
    {
        
            Pistolpanel.SetActive(true);
            Pistol.SetActive(true);
            Katana.SetActive(false);
            M4.SetActive(false);
            M5.SetActive(false);
            ShootGun.SetActive(false);
            Ak47.SetActive(false);
            Sniper.SetActive(false);
            Knife.SetActive(false);


            Katanapanel.SetActive(false);
            M4panel.SetActive(false);
            M5panel.SetActive(false);
            ShootGunpanel.SetActive(false);
            Ak47panel.SetActive(false);
            Sniperpanel.SetActive(false);
            Knifepanel.SetActive(false);
       

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
    }


    public void Knifes()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
            Pistol.SetActive(false);
            M4.SetActive(false);
            M5.SetActive(false);
            ShootGun.SetActive(false);
            Ak47.SetActive(false);
            Sniper.SetActive(false);
            Knife.SetActive(true);
            Katana.SetActive(false);


            Katanapanel.SetActive(false);
            Pistolpanel.SetActive(false);
            M4panel.SetActive(false);
            M5panel.SetActive(false);
            ShootGunpanel.SetActive(false);
            Ak47panel.SetActive(false);
            Sniperpanel.SetActive(false);
            Knifepanel.SetActive(true);



        

    }

    public void Katanas()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
            Katana.SetActive(true);
            Pistol.SetActive(false);
            M4.SetActive(false);
            M5.SetActive(false);
            ShootGun.SetActive(false);
            Ak47.SetActive(false);
            Sniper.SetActive(false);
            Knife.SetActive(false);

            Katanapanel.SetActive(true);
            Pistolpanel.SetActive(false);
            M4panel.SetActive(false);
            M5panel.SetActive(false);
            ShootGunpanel.SetActive(false);
            Ak47panel.SetActive(false);
            Sniperpanel.SetActive(false);
            Knifepanel.SetActive(false);
        

    }
    public void M4s()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
            Katana.SetActive(false);
            Pistol.SetActive(false);
            M4.SetActive(true);
            M5.SetActive(false);
            ShootGun.SetActive(false);
            Ak47.SetActive(false);
            Sniper.SetActive(false);
            Knife.SetActive(false);


            Katanapanel.SetActive(false);
            Pistolpanel.SetActive(false);
            M4panel.SetActive(true);
            M5panel.SetActive(false);
            ShootGunpanel.SetActive(false);
            Ak47panel.SetActive(false);
            Sniperpanel.SetActive(false);
            Knifepanel.SetActive(false);
        

        
    }
    public void M5s()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
            Katana.SetActive(false);
            Pistol.SetActive(false);
            M4.SetActive(false);
            M5.SetActive(true);
            ShootGun.SetActive(false);
            Ak47.SetActive(false);
            Sniper.SetActive(false);
            Knife.SetActive(false);

            Katanapanel.SetActive(false);
            Pistolpanel.SetActive(false);
            M4panel.SetActive(false);
            M5panel.SetActive(true);
            ShootGunpanel.SetActive(false);
            Ak47panel.SetActive(false);
            Sniperpanel.SetActive(false);
            Knifepanel.SetActive(false);
        

    }
    /// <summary>
    /// The shotgun's PlayerPrefs key is "Sgun", which Update and Buyguns check while this panel is
    /// open.
    /// </summary>
    public void shootguns()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
            Katana.SetActive(false);
            Pistol.SetActive(false);
            M4.SetActive(false);
            M5.SetActive(false);
            ShootGun.SetActive(true);
            Ak47.SetActive(false);
            Sniper.SetActive(false);
            Knife.SetActive(false);

            Katanapanel.SetActive(false);
            Pistolpanel.SetActive(false);
            M4panel.SetActive(false);
            M5panel.SetActive(false);
            ShootGunpanel.SetActive(true);
            Ak47panel.SetActive(false);
            Sniperpanel.SetActive(false);
            Knifepanel.SetActive(false);
        

    }
    public void snipers()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
            Katana.SetActive(false);
            Pistol.SetActive(false);
            M4.SetActive(false);
            M5.SetActive(false);
            ShootGun.SetActive(false);
            Ak47.SetActive(false);
            Sniper.SetActive(true);
            Knife.SetActive(false);

            Katanapanel.SetActive(false);
            Pistolpanel.SetActive(false);
            M4panel.SetActive(false);
            M5panel.SetActive(false);
            ShootGunpanel.SetActive(false);
            Ak47panel.SetActive(false);
            Sniperpanel.SetActive(true);
            Knifepanel.SetActive(false);
        

    }
    public void Ak47s()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
            Katana.SetActive(false);
            Pistol.SetActive(false);
            M4.SetActive(false);
            M5.SetActive(false);
            ShootGun.SetActive(false);
            Ak47.SetActive(true);
            Sniper.SetActive(false);
            Knife.SetActive(false);

            Katanapanel.SetActive(false);
            Pistolpanel.SetActive(false);
            M4panel.SetActive(false);
            M5panel.SetActive(false);
            ShootGunpanel.SetActive(false);
            Ak47panel.SetActive(true);
            Sniperpanel.SetActive(false);
            Knifepanel.SetActive(false);
        

    }

    /// <summary>
    /// Acts only on the open panel whose weapon is not yet owned; on an owned weapon or on the
    /// pistol, knife or katana panel nothing happens beyond the click. The balance is compared with
    /// the price, reduced and saved, and then the ownership key is set to 1.
    /// </summary>
    public void Buyguns()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);

      if (M4panel.activeInHierarchy == true && PlayerPrefs.GetInt("M4") != 1)
        {
            // Example: 1200 coins buys the M4 and leaves 200 saved, then wait shows the success
            // panel; 900 coins opens UnabletoBuyPanel and changes nothing.
            int coins = PlayerPrefs.GetInt("TotalCoin");
            if (PlayerPrefs.GetInt("TotalCoin") >= 1000)
            {
                coins -= 1000;
                PlayerPrefs.SetInt("TotalCoin", coins);
                // The keys "M4", "M5", "Ak47", "Sniper" and "Sgun" are the same ones GamePlaySnow
                // reads in Start to give weapons to the player.
                PlayerPrefs.SetInt("M4", 1);
                StartCoroutine("wait");
            }
            else
            UnabletoBuyPanel.SetActive(true);


        }
        else if (M5panel.activeInHierarchy == true && PlayerPrefs.GetInt("M5") != 1)
        {
            int coins = PlayerPrefs.GetInt("TotalCoin");
            if (PlayerPrefs.GetInt("TotalCoin") >= 2500)
            {
                coins -= 2500;
                PlayerPrefs.SetInt("TotalCoin", coins);
                PlayerPrefs.SetInt("M5", 1);
                StartCoroutine("wait");

            }
            else
                UnabletoBuyPanel.SetActive(true);

        }
        else if (Ak47panel.activeInHierarchy == true && PlayerPrefs.GetInt("Ak47") != 1)
        {
            int coins = PlayerPrefs.GetInt("TotalCoin");

            if (PlayerPrefs.GetInt("TotalCoin") >= 3500)
            {
                coins -= 3500;
                PlayerPrefs.SetInt("TotalCoin", coins);
                PlayerPrefs.SetInt("Ak47", 1);
                StartCoroutine("wait");
            }
            else
                UnabletoBuyPanel.SetActive(true);

        }
        else if (Sniperpanel.activeInHierarchy == true && PlayerPrefs.GetInt("Sniper") != 1)
        {
            int coins = PlayerPrefs.GetInt("TotalCoin");

            if (PlayerPrefs.GetInt("TotalCoin") >= 10000)
            {
                coins -= 10000;
                PlayerPrefs.SetInt("TotalCoin", coins);
                PlayerPrefs.SetInt("Sniper", 1);
                StartCoroutine("wait");
            }
            else
                UnabletoBuyPanel.SetActive(true);

        }
        else if (ShootGunpanel.activeInHierarchy == true && PlayerPrefs.GetInt("Sgun") != 1)
        {
            int coins = PlayerPrefs.GetInt("TotalCoin");

            if (PlayerPrefs.GetInt("TotalCoin") >= 1500)
            {
                coins -= 1500;
                PlayerPrefs.SetInt("TotalCoin", coins);
                PlayerPrefs.SetInt("Sgun", 1);
                StartCoroutine("wait");

            }
            else
                UnabletoBuyPanel.SetActive(true);

        }

        








    }

    /// <summary>
    /// Leaves for the scene selection with storeCheck and isFromStore both true.
    /// </summary>
    public void select()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        storeCheck = true;
        SceneManager.LoadScene("SceneSelection");
        isFromStore = true;
    }
    

    /// <summary>
    /// Opens the coin panel and closes the not-enough-coins message at the same time, so one button
    /// moves from that message to buying coins.
    /// </summary>
    public void buyCoin()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        BuyCoinPanel.SetActive(true);
        UnabletoBuyPanel.SetActive(false);
    }

    public void BackbuyCoin()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        BuyCoinPanel.SetActive(false);
    }
      
    /// <summary>
    /// Started by name with StartCoroutine("wait"), so a rename breaks the call without a compile
    /// error. Each successful purchase shows the success panel for two seconds; a second purchase
    /// within that time starts another copy, and the first one to finish hides it.
    /// </summary>
    IEnumerator wait()
    {
        sucessfullbuy.SetActive(true);
        yield return new WaitForSeconds(2f);
        sucessfullbuy.SetActive(false);
    }
    /// <summary>
    /// Returns to the main menu; isFromStore is true afterwards, as with select.
    /// </summary>
    public void Back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("MainMenu");
        isFromStore = true;
    }

    /// <summary>
    /// Closes the not-enough-coins message opened by Buyguns.
    /// </summary>
    public void BackUnable()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        UnabletoBuyPanel.SetActive(false);
    }
}
