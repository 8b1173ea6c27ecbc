using UnityEngine;

public class WheelRotate : MonoBehaviour {

    public float speed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Rotates by speed degrees per frame, so spin rate depends on frame rate.
        transform.Rotate(speed, 0, 0);
	}
}
