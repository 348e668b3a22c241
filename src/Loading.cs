using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // The 5 s splash wait uses scaled time, so it would never end at timeScale 0.
        Time.timeScale = 1;
        StartCoroutine("Menu");
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator Menu()
    {
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene("MainMenu");
    }
}
