using UnityEngine;

/// <summary>
/// Moves the taxi to the spawn point's position and rotation when the scene starts.
/// </summary>
public class TaxiSpawn : MonoBehaviour {

    public GameObject taxi;
    public GameObject point;
  
	// Use this for initialization
	void Start () {
        taxi.transform.position = point.transform.position;
        taxi.transform.rotation = point.transform.rotation;
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
