/*
 * Runs the main menu. Awake initializes Unity Ads, and Start caches a Chartboost main-menu
 * interstitial and shows it 0.1 seconds later. Start also counts launches in PlayerPrefs to decide
 * when to show the rate dialog, and applies the saved music setting to the BgMusic object. The
 * public methods are button handlers for play, more apps, rate, quit and dismiss.
 */
using System.Xml.Serialization;
 

using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class BsicFlowScriptHandler : MonoBehaviour
{
    public GameObject RateusDialogue;

     void Awake()
    {

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    
    }
    void Start()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
        
        // The counter defaults to 1, so the first start reads 1 and skips the dialog, while the
        // second reads 2 and shows it.
        int timePlay = PlayerPrefs.GetInt("ShowRateDialog", 1);
        int rated = PlayerPrefs.GetInt("AlreadyRated");

        // Once the dialog has shown, AlreadyRated is 1 and it never shows again.
        if (rated == 0 && timePlay % 2 == 0)
        {
            rateDialogueShow();
        }

        timePlay++;
        PlayerPrefs.SetInt("ShowRateDialog", timePlay);
        // A Music value of 0 means music on and 1 means off; GameplayScript.MusicHandler writes
        // the same key.
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Play();
        }
        else
        {
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Stop();
        }
        // The delay gives the cache request a moment before the show call.
        Invoke("showChartBoost", 0.1f);
    }

    void showChartBoost()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
        Debug.Log("ad loaded" + ChartboostSDK.CBLocation.MainMenu.ToString());
    }
    public void playButtonClicked()
    {
        SceneManager.LoadScene("LevelSelection");
    }

   public void MoreAppsClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void rateDialogueShow()
    {
        // The flag is set when the dialog shows, not when the player rates, so choosing Not Now
        // also stops it from returning.
        PlayerPrefs.SetInt("AlreadyRated", 1);
        RateusDialogue.SetActive(true);
    }

    public void RateUsButtonClicked()
    {
        Application.OpenURL(
      "https://play.google.com/store/apps/details?id=com.examplestudio.police.chained.car.criminal.chase");
        RateusDialogue.SetActive(false);

       
    }
    public void YesButtonClicked()
    {
        Application.Quit();
    }

    public void notNowButtonClicked()
    {
        RateusDialogue.SetActive(false);
    }
}
