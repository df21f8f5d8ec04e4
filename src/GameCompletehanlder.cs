/*
 * Controls the level-complete dialog. Start freezes the game with timeScale 0 and hides Next when
 * the static LevelHandlerScript.isRewardedVideoClicked flag is set. Home, Next and restart restore
 * timeScale to 1 before loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.Networking;

public class GameCompletehanlder : MonoBehaviour
{
    public GameObject NextButton;

    private void Start()
    {
        // timeScale is global and survives scene loads, so each exit path resets it.
        Time.timeScale = 0;
        if (LevelHandlerScript.isRewardedVideoClicked)
        {
            NextButton.SetActive(false);
        }
    }
    public void Home()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
     
    }

    public void Next()
    {
        Time.timeScale = 1;
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        SceneManager.LoadScene("GamePlay");
    }

   public void restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1;
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }

    /// <summary>
    /// UserCash defaults to 0, so a first win of 50 stores 50.
    /// </summary>
    void GetLevelWinPrice(int cashPrice)
    {
        int UserCash = PlayerPrefs.GetInt("UserCash");
        UserCash = UserCash + cashPrice;
        PlayerPrefs.SetInt("UserCash", UserCash);
    }


    public void ExitCall()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
           
        }
        Application.Quit();

    }

   
}
