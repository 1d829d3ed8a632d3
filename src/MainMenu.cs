/*
 * Main menu canvas: Start queues an interstitial ad after 1.5 seconds, the New and Load buttons
 * swap to the loading canvas and load scene index 1 asynchronously while filling the progress bar,
 * and the remaining buttons quit or open store pages built from the inspector-set account and
 * package names.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    private Canvas mainCan;
    public Canvas loadCan;


    public Image loadBar;

    private AudioSource audio;

    public string gameAccountName;
    public string gamePackageName;

    public AsyncOperation asyncLoad;
    
    
	// Use this for initialization
	void Start () {
        	
        mainCan = GetComponent<Canvas> ();  
        audio = GetComponent<AudioSource>();


        StartCoroutine(AdsShow());
	}

    IEnumerator LoadLevel()
    {
       asyncLoad = Application.LoadLevelAsync(1);
       while (!asyncLoad.isDone)
       {
           // Polled once per frame until the load reports done, so the bar tracks
           // AsyncOperation.progress.
           loadBar.fillAmount = asyncLoad.progress;
           
           yield return null;

       }

      
       
       yield return asyncLoad;
    }

    public void NewGame()
    { 
        audio.Play();
        mainCan.enabled = false;
        loadCan.enabled = true;
        StartCoroutine(LoadLevel());
    }
    public void LoadGame()
    {
        audio.Play();
        // Differs from NewGame only by saving "Load" = 1 before loading.
        PlayerPrefs.SetInt("Load", 1);
        mainCan.enabled = false;
        loadCan.enabled = true;
        StartCoroutine(LoadLevel());
    }
    public void ExitGame()
    {
        audio.Play();
        Application.Quit();
    }
    public void MoreApps()
    {
        audio.Play();

        Application.OpenURL("market://search?q=pub:"+ gameAccountName);

    }
    public void ReviewApp()
    {
        audio.Play();

        Application.OpenURL("market://details?id=" + gamePackageName);

    }

    private IEnumerator AdsShow()
    {
        yield return new WaitForSeconds(1.5f);

        Ads.ShowAd();

    }
}
