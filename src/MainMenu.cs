/*
 * Runs the main menu: Start unlocks level buttons from stored completion flags, button handlers
 * switch between the main, level-selection and quit panels, and each level button loads scene 2
 * after recording its number in the static LevelSelected. The in-game collision scripts read
 * LevelSelected when a level ends and store "levelN" = 1, which this Start reads on the next visit
 * to the menu. Every handler first plays the AudioSource on this object, so one must be attached.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour
{
    public GameObject Loading;
    public GameObject MainPanel;
    public GameObject LevelSelection;
    public GameObject Quitpanel;
    public GameObject SOundOn, SOundOff;
    /// <summary>
    /// Static, so it survives the scene load and is read by Femalecollision, MaleCollision and
    /// levelcomplete; it stays 0 until a level button is pressed.
    /// </summary>
    public static int LevelSelected;
    public GameObject[] lockImages;
    
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so on first run every lock image stays
    /// visible. Completing level N hides lockImages[N-1]; for example "level3" = 1 hides
    /// lockImages[2]. A set "level12" flag needs lockImages to hold twelve entries.
    /// </summary>
    private void Start()
    {
        if (PlayerPrefs.GetInt("level1") == 1)
        {
            lockImages[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level2") == 1)
        {
            lockImages[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level3") == 1)
        {
            lockImages[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level4") == 1)
        {
            lockImages[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level5") == 1)
        {
            lockImages[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level6") == 1)
        {
            lockImages[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level7") == 1)
        {
            lockImages[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level8") == 1)
        {
            lockImages[7].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level9") == 1)
        {
            lockImages[8].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level10") == 1)
        {
            lockImages[9].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level11") == 1)
        {
            lockImages[10].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level12") == 1)
        {
            lockImages[11].SetActive(false);
        }
        

    }

    private void Update()
    {
        // GetKeyDown is true only in the frame the key goes down, so holding Escape opens the
        // panel and requests the ads once.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Quitpanel.SetActive(true);
            AdsManager.Instance.ShowInterstitial();
            AdsManager.Instance.ShownativeaddLargeTopLeft();
            AdsManager.Instance.ShownativeaddsmallBottomLeft();
        }
    }
    public void Play()
    {
        GetComponent<AudioSource>().Play();
        MainPanel.SetActive(false);
        LevelSelection.SetActive(true);
    }
    public void Back()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        MainPanel.SetActive(true);
        AdsManager.Instance.ShowInterstitial();
    }
    /// <summary>
    /// Handler for the button shown while sound plays: it pauses all audio through
    /// AudioListener.pause and swaps in the SOundOff button; SoundOff reverses both.
    /// </summary>
    public void SoundOn()
    {
        GetComponent<AudioSource>().Play();
        AudioListener.pause = true;
        SOundOn.SetActive(false);
        SOundOff.SetActive(true);
    }
    public void SoundOff()
    {
        GetComponent<AudioSource>().Play();
        AudioListener.pause = false;
        SOundOff.SetActive(false);
        SOundOn.SetActive(true);
    }
    /// <summary>
    /// Opens a store web page through Application.OpenURL.
    /// </summary>
    public void More()
    {
        GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en");
    }
    public void Yes()
    {
        GetComponent<AudioSource>().Play();
        // Application.Quit has no effect in the editor, so this only ends a built player.
        Application.Quit();
    }
    /// <summary>
    /// Also hides level selection, so cancelling quit always returns to the main panel.
    /// </summary>
    public void No()
    {
        GetComponent<AudioSource>().Play();
        Quitpanel.SetActive(false);
        LevelSelection.SetActive(false);
        MainPanel.SetActive(true);
    }
    public void LevelOne()
    {
        GetComponent<AudioSource>().Play();
        // Only this level button resets the "count" preference to 0; the other level buttons leave
        // it as it is.
        PlayerPrefs.SetInt("count", 0);
        LevelSelection.SetActive(false);
        // Loading is shown before the load request so it is visible while the scene changes.
        Loading.SetActive(true);
        // LoadLevel takes effect at the end of the frame, so LevelSelected is assigned before the
        // new scene's Start runs.
        Application.LoadLevel(2);
        LevelSelected = 1;
        
    }
    public void LevelTwo()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        // Every level button loads the same build index 2; the levels differ only through the
        // LevelSelected value set next.
        Application.LoadLevel(2);
        LevelSelected = 2;
    }
    public void LevelThree()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 3;
    }
    public void LevelFour()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 4;
    }
    public void LevelFive()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 5;
    }
    public void LevelSix()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 6;
    }
    public void LevelSeven()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 7;
    }
    public void LevelEight()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 8;
    }
    public void LevelNine()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 9;
    }
    public void LevelTen()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 10;
    }
    public void LevelEleven()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 11;
    }
    public void LevelTwelve()
    {
        GetComponent<AudioSource>().Play();
        LevelSelection.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 12;
    }

}
