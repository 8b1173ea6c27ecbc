/*
 * On a physical collision, hitting an object tagged carcolide pauses the game, shows the fail
 * panel and calls AdsManager ad methods, while pedestrian tags only play sounds and never end the
 * level.
 */
using UnityEngine;

public class fail : MonoBehaviour {

    public GameObject faillev;

    public AudioClip carcolider;
    public AudioClip humanfemale;
    public AudioClip humanfemale0;
    public AudioClip malehuman;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnCollisionEnter(Collision other)
    {
        
        if(other.gameObject.tag =="carcolide")
        {
            AudioSource.PlayClipAtPoint(carcolider, transform.position);
            // timeScale 0 stops physics and scaled-time updates, but this handler's remaining
            // lines still run.
            Time.timeScale = 0;
            faillev.SetActive(true);
            AdsManager.Instance.ShowHeyzapAdmobUnityApplovin();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeSmallTopRight();
            AdsManager.Instance.ShownativeaddLargeTopLeft();
            AdsManager.Instance.ShownativeaddsmallBottomLeft();

        }
       
        if(other.gameObject.tag =="femalecolide")
        {
            AudioSource.PlayClipAtPoint(humanfemale0, transform.position);
            // Each PlayClipAtPoint call makes its own temporary source, so both female clips play
            // together.
            AudioSource.PlayClipAtPoint(humanfemale, transform.position);
        }
        if (other.gameObject.tag == "malecolide")
        {
            AudioSource.PlayClipAtPoint(malehuman, transform.position);
        }
    }
}
