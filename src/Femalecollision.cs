/*
 * Drives pickup and drop-off for three female passengers when this object enters tagged trigger
 * zones. Start disables every pickup and drop-off PassengerScript and hides the drop-off
 * passengers, so nothing moves until a trigger fires. A pick trigger enables the matching pickup
 * passenger, clears the shared DropPassenger flag that female PassengerScripts read, and reveals
 * that passenger's drop stop. A drop trigger reveals and enables the drop-off passenger, sets the
 * flag and starts complete, which after three seconds pauses the game, shows the completion panel
 * and stores the level's completion flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Femalecollision : MonoBehaviour {

    public PassengerScript f1;
    public PassengerScript FD1;
    public PassengerScript f2;
    public PassengerScript FD2;
    public PassengerScript f3;
    public PassengerScript FD3;
    public GameObject comp;

    /// <summary>
    /// Indexed by passenger: entry 0 for pickf1, 1 for pickf2 and 2 for pickf3; each entry is
    /// activated when its passenger is picked up.
    /// </summary>
    public GameObject[] dropstop = new GameObject[3];

    public AudioClip f1picksound;
    public AudioClip f2picksound;
    public AudioClip f3picksound;
    public AudioClip f1dropsound;
    /// <summary>
    /// Static, so it keeps its value across scene loads and is shared by every instance; it holds
    /// whichever pick or drop event happened last.
    /// </summary>
    public static bool DropPassenger;
	// Use this for initialization
	void Start () {

        FD1.transform.gameObject.SetActive(false);
        FD2.transform.gameObject.SetActive(false);
        FD3.transform.gameObject.SetActive(false);

        f1.enabled = false;
        f2.enabled = false;
        f3.enabled = false;

        FD1.enabled = false;
        FD2.enabled = false;
        FD3.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="pickf1")
        {
            AudioSource.PlayClipAtPoint(f1picksound, transform.position);
            f1.enabled = true;
            DropPassenger= false;
            // Destroying the trigger zone makes each pickup fire once; entering the spot again
            // finds nothing to hit.
            Destroy(other.gameObject);
            dropstop[0].SetActive(true);
        }
        if (other.gameObject.tag == "pickf2")
        {
            AudioSource.PlayClipAtPoint(f2picksound, transform.position);
            f2.enabled = true;
            DropPassenger = false;
            Destroy(other.gameObject);
            dropstop[1].SetActive(true);
        }
        if (other.gameObject.tag == "pickf3")
        {
            AudioSource.PlayClipAtPoint(f3picksound, transform.position);
            f3.enabled = true;
            DropPassenger = false;
            Destroy(other.gameObject);
            dropstop[2].SetActive(true);
        }

        if(other.gameObject.tag =="dropf1")
        {
            FD1.transform.gameObject.SetActive(true);
            FD1.enabled = true;
            DropPassenger = true;
            Destroy(other.gameObject);
            // All three drop-offs play the same f1dropsound clip.
            AudioSource.PlayClipAtPoint(f1dropsound, transform.position);
            StartCoroutine(complete());

        }
        if (other.gameObject.tag == "dropf2")
        {
            FD2.transform.gameObject.SetActive(true);
            FD2.enabled = true;
            DropPassenger = true;
            Destroy(other.gameObject);
            AudioSource.PlayClipAtPoint(f1dropsound, transform.position);
            StartCoroutine(complete());

        }
        if (other.gameObject.tag == "dropf3")
        {
            FD3.transform.gameObject.SetActive(true);
            FD3.enabled = true;
            DropPassenger = true;
            Destroy(other.gameObject);
            AudioSource.PlayClipAtPoint(f1dropsound, transform.position);
            StartCoroutine(complete());

        }
    }
    IEnumerator complete()
    {
        // Gives three seconds of play after the drop before the pause; WaitForSeconds counts
        // scaled time, so if timeScale is already 0 the coroutine does not resume.
        yield return new WaitForSeconds(3);
        Time.timeScale = 0;
        comp.SetActive(true);
        // Writes "levelN" = 1 for the level MainMenu recorded, which MainMenu.Start reads to hide
        // that level's lock image; for example LevelSelected 4 stores "level4" and later hides
        // lockImages[3]. Values outside 1 to 12 store nothing.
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
        // The ad calls run after the pause and the flag write, through the AdsManager singleton.
        AdsManager.Instance.ShowHeyzapAdmobUnityStartapp();
        AdsManager.Instance.DestroyNativeSmallTopLeft();
        AdsManager.Instance.DestroyNativeSmallTopRight();
        AdsManager.Instance.ShownativeaddLargeTopLeft();
        AdsManager.Instance.ShownativeaddsmallBottomLeft();
    }
}
