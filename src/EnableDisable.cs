/*
 * Switches the Drop and Parking markers as trigger tags are touched: both start hidden, a pick tag
 * shows Drop and hides Parking, and a drop tag shows Parking.
 */
using UnityEngine;

public class EnableDisable : MonoBehaviour {

    public GameObject Drop;
    public GameObject Parking;
    
	// Use this for initialization
	void Start () {
        Drop.SetActive(false);
        Parking.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.tag =="pickf")
        {
            Drop.SetActive(true);
            Parking.SetActive(false);
        }
        // Drop is left active here, so after a drop both objects can be visible.
        if(obj.gameObject.tag =="dropf")
        {
            Parking.SetActive(true);
            
        }
        if (obj.gameObject.tag == "pickm")
        {
            Drop.SetActive(true);
            Parking.SetActive(false);
        }
        if (obj.gameObject.tag == "dropm")
        {
            Parking.SetActive(true);

        }
    }
}
