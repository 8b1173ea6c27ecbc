/*
 * Handles pickup and drop-off of three male passengers as this object enters tagged trigger zones,
 * in the same way Femalecollision does for female ones but with its own static DropPassenger, so
 * the two groups' flags do not affect each other. Start disables all six PassengerScripts and
 * hides the drop-off passengers. A pickm trigger starts its pickup passenger walking, clears the
 * flag and shows its drop stop; a dropm trigger shows the drop-off passenger, sets the flag and
 * runs complete, which pauses the game after three seconds and stores the level's completion flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class MaleCollision : MonoBehaviour {

    public PassengerScript M1;
    public PassengerScript MD1;
    public PassengerScript M2;
    public PassengerScript MD2;
    public PassengerScript M3;
    public PassengerScript MD3;

    /// <summary>
    /// Shared static flag that PassengerScript polls for male passengers.
    /// </summary>
    public static bool DropPassenger;


    public AudioClip m1picksound;
    public AudioClip m2picksound;
    public AudioClip m3picksound;
    public AudioClip m1dropsound;
    public GameObject comp;

    /// <summary>
    /// Entry 0 belongs to pickm1, 1 to pickm2 and 2 to pickm3; all three must be assigned, since
    /// each pickup activates its entry.
    /// </summary>
    public GameObject[] dropstop = new GameObject[3];

    // Use this for initialization
    void Start()
    {
        MD1.transform.gameObject.SetActive(false);
        MD2.transform.gameObject.SetActive(false);
        MD3.transform.gameObject.SetActive(false);

        // A disabled script gets neither Start nor Update, so each passenger picks its nearest bus
        // door only when its pickup enables it.
        M1.enabled = false;
        M2.enabled = false;
        M3.enabled = false;

        MD1.enabled = false;
        MD2.enabled = false;
        MD3.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "pickm1")
        {
            AudioSource.PlayClipAtPoint(m1picksound, transform.position);
            M1.enabled = true;
            DropPassenger = false;
            // Destroying the trigger keeps this pickup from firing a second time.
            Destroy(other.gameObject);
            dropstop[0].SetActive(true);
        }
        if (other.gameObject.tag == "pickm2")
        {
            AudioSource.PlayClipAtPoint(m2picksound, transform.position);
            M2.enabled = true;
            DropPassenger = false;
            Destroy(other.gameObject);
            dropstop[1].SetActive(true);
        }
        if (other.gameObject.tag == "pickm3")
        {
            AudioSource.PlayClipAtPoint(m3picksound, transform.position);
            M3.enabled = true;
            DropPassenger = false;
            Destroy(other.gameObject);
            dropstop[2].SetActive(true);
        }

        if (other.gameObject.tag == "dropm1")
        {
            // Here the drop sound plays before the passenger is shown, and all three drops use
            // m1dropsound.
            AudioSource.PlayClipAtPoint(m1dropsound, transform.position);
            MD1.transform.gameObject.SetActive(true);
            MD1.enabled = true;
            DropPassenger = true;
            Destroy(other.gameObject);
            // The coroutine runs on this component, so disabling or destroying it within the three
            // seconds stops the completion.
            StartCoroutine(complete());

        }
        if (other.gameObject.tag == "dropm2")
        {
            AudioSource.PlayClipAtPoint(m1dropsound, transform.position);
            MD2.transform.gameObject.SetActive(true);
            MD2.enabled = true;
            DropPassenger = true;
            Destroy(other.gameObject);
            StartCoroutine(complete());

        }
        if (other.gameObject.tag == "dropm3")
        {
            AudioSource.PlayClipAtPoint(m1dropsound, transform.position);
            MD3.transform.gameObject.SetActive(true);
            MD3.enabled = true;
            DropPassenger = true;
            Destroy(other.gameObject);
            StartCoroutine(complete());

        }
    }
    IEnumerator complete()
    {
        // The delay is counted in scaled time; a pause set elsewhere before it ends keeps the
        // completion from running.
        yield return new WaitForSeconds(3);
        Time.timeScale = 0;
        comp.SetActive(true);
        // Example: LevelSelected 7 stores "level7" = 1, and MainMenu.Start then hides
        // lockImages[6]. Any value outside 1 to 12 writes nothing.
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
        AdsManager.Instance.ShowHeyzapAdmobUnityStartapp();
        AdsManager.Instance.DestroyNativeSmallTopLeft();
        AdsManager.Instance.DestroyNativeSmallTopRight();
        AdsManager.Instance.ShownativeaddLargeTopLeft();
        AdsManager.Instance.ShownativeaddsmallBottomLeft();
    }
}
