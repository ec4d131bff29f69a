using UnityEngine;

public class Rotate : MonoBehaviour {
	public float speed= 5f;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Rotates by speed degrees each frame, so the spin rate depends on frame rate.
		transform.Rotate(0,0,speed) ;

	}
}
