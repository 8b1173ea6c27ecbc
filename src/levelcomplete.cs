/*
 * Ends the level on physical collisions: touching Finish pauses the game, shows the completion
 * panel and stores the level's "levelN" flag, while Crash or Human shows a message for one second
 * and then pauses and swaps it for the fail panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class levelcomplete : MonoBehaviour {

    public GameObject levelcomp;
    public GameObject levelfail;
    public GameObject Crash, HumanDead;
   
    

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnCollisionEnter(Collision other)
	{
	
         // The else-if chain means one collision matches at most one tag; LevelSelected outside 1
         // to 12 shows the panel without storing a flag.
         if(other.gameObject.tag == "Finish")
        {
            // Unlike the fail paths, completion pauses immediately with no delay.
            Time.timeScale = 0;
            levelcomp.SetActive(true);
            if (MainMenu.LevelSelected == 1)
            {
                PlayerPrefs.SetInt("level1", 1);
            }
            else if (MainMenu.LevelSelected == 2)
            {
                PlayerPrefs.SetInt("level2", 1);
            }
            else if (MainMenu.LevelSelected == 3)
            {
                PlayerPrefs.SetInt("level3", 1);
            }
            else if (MainMenu.LevelSelected == 4)
            {
                PlayerPrefs.SetInt("level4", 1);
            }
            else if (MainMenu.LevelSelected == 5)
            {
                PlayerPrefs.SetInt("level5", 1);
            }
            else if (MainMenu.LevelSelected == 6)
            {
                PlayerPrefs.SetInt("level6", 1);
            }
            else if (MainMenu.LevelSelected == 7)
            {
                PlayerPrefs.SetInt("level7", 1);
            }
            else if (MainMenu.LevelSelected == 8)
            {
                PlayerPrefs.SetInt("level8", 1);
            }
            else if (MainMenu.LevelSelected == 9)
            {
                PlayerPrefs.SetInt("level9", 1);
            }
            else if (MainMenu.LevelSelected == 10)
            {
                PlayerPrefs.SetInt("level10", 1);
            }
            else if (MainMenu.LevelSelected == 11)
            {
                PlayerPrefs.SetInt("level11", 1);
            }
            else if (MainMenu.LevelSelected == 12)
            {
                PlayerPrefs.SetInt("level12", 1);
            }
        }
        else if (other.gameObject.tag == "Crash")
        {
            // The coroutine runs now only up to its first yield, so Crash is already active by the
            // time it hides it.
            StartCoroutine(LevelFail());
            Crash.SetActive(true);
            
        }
        else if (other.gameObject.tag=="Human")
        {
            HumanDead.SetActive(true);
            StartCoroutine(DeadHumanFail());
        }

	
    }
    IEnumerator LevelFail()
    {
        
        // The wait uses scaled time, so the message shows for one second of play; if the game is
        // already paused the fail panel never appears.
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;
        Crash.SetActive(false);
        levelfail.SetActive(true);
        
    }

    IEnumerator DeadHumanFail()
    {

        yield return new WaitForSeconds(1);
        Time.timeScale = 0;
        HumanDead.SetActive(false);
        levelfail.SetActive(true);

    }
}
