/*
 * Each frame, copies the target's x and y to this object while keeping its own z depth.
 */
using UnityEngine;

public class CameraFollow2D : MonoBehaviour {

	// Public variables
	public Transform target;

	// Private references
	private Transform cam;

	void Start () {
		cam = transform;
	}
	
	void Update () {
	
			cam.position = new Vector3( target.position.x, target.position.y, cam.position.z );
	
	}
}
