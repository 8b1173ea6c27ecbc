using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    public Text timeText;
    public GameObject LFail;
   public float startTime;
    public static bool stop;
	// Use this for initialization
	void Start () {

        
	}
	
	// Update is called once per frame
	void Update () {

        // Counts down in scaled time, so it stops while timescale is 0.
        startTime = (startTime-Time.deltaTime);// count down towards zero

        string minutes = ((int)startTime / 60).ToString(); // minutes are the whole time divided by 60
        string seconds = ((int)startTime % 60).ToString("00");// remaining seconds of the current minute

        timeText.text = minutes + ":" + seconds;

        // Runs every frame once at or below zero, keeping timescale at 0 and the fail panel on.
        if (startTime <= 0)
        {
            Time.timeScale = 0;
            LFail.SetActive(true);
        }

	}
}
