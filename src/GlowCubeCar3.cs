/*
 * Shows one glow cube at a time: Start hides all cubes but index 0, and each GloCube trigger swaps
 * to the next.
 */
using UnityEngine;

public class GlowCubeCar3 : MonoBehaviour {

    public GameObject[] GloCube;
    private int DisableCubes;
    private int EnableCubes; 
	// Use this for initialization
	void Start () {
        DisableCubes = 1;
        while (DisableCubes < GloCube.Length)
        {
            GloCube[DisableCubes].SetActive(false);

            DisableCubes++;
        }
       
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag =="GloCube")
        {
            GloCube[EnableCubes].SetActive(false);
            GloCube[EnableCubes+1].SetActive(true);
            // EnableCubes starts at 0; after two triggers only cube 2 is shown.
            EnableCubes++;

        }
    }
}
