/*
 * Runs a gameplay scene. Awake instantiates the environment prefab and the level prefab for the
 * saved CurrentLevel from Resources. Start resets the shared static flags and applies the music
 * setting. ShowGameComplete and ShowGameOver show an ad, mark the run finished and open their
 * dialog, and MusicHandler toggles the music and saves the choice.
 */
using UnityEngine;
using UnityEngine.UI;


using UnityEngine.Advertisements;

public class GameplayScript : MonoBehaviour
{

    /// <summary>
    /// These static flags let other scripts read the run state, and Start resets them for each
    /// scene load.
    /// </summary>
    public static bool isGameStarted;
    public static bool isGameComplete;
    public GameObject GameCompleteDialog; 
    public GameObject GamefailDialog;

    GameObject env;
    GameObject level;   
    
      public void Awake()
    {
        env = Instantiate(Resources.Load("envirnment")) as GameObject;
        // With CurrentLevel 3 this loads the prefab "level 3", and with no saved value it loads
        // "level 1".
        level = Instantiate(Resources.Load("level " + PlayerPrefs.GetInt("CurrentLevel", 1))) as GameObject;

    }

    // Start is called before the first frame update
    void Start()
    {
        // This undoes the timeScale 0 that the complete dialog sets.
        Time.timeScale = 1;
        isGameStarted = true;
        isGameComplete = false;
        audioMusic = GameObject.Find("BgMusic").GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            audioMusic.Play();
        } 
        else
        {
            audioMusic.Stop();
        }
    }

    public void ShowGameComplete()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        // A replay through the rewarded video keeps the level number, while a normal win advances
        // it. For example, finishing level 2 saves 3 and sets "total3Levels" to 1.
        if (!LevelHandlerScript.isRewardedVideoClicked)
        {
            currentLevel++;
        }
        PlayerPrefs.SetInt("CurrentLevel", currentLevel);
       
        print(currentLevel);
        PlayerPrefs.SetInt("total" + currentLevel + "Levels", 1);

        isGameComplete = true;
        isGameStarted = false;
        GameCompleteDialog.SetActive(true);

    }

    public void ShowGameOver()
    {
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        isGameComplete = true;
        isGameStarted = false;
        GamefailDialog.SetActive(true);

    }
        
    AudioSource audioMusic;
    /// <summary>
    /// Stopping the music stores 1 and playing it stores 0, matching the check in Start.
    /// </summary>
    public void MusicHandler()
    {
        if (audioMusic.isPlaying)
        {
            audioMusic.Stop();
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            audioMusic.Play();
            PlayerPrefs.SetInt("Music", 0);
        }
    }
}
