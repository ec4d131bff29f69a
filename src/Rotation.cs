/*
 * Spins the object sp degrees about its local z axis once per frame.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {
	public float sp = 5f;
	
	void Start () {

	}
	
	void Update () 
	{
		transform.Rotate (0,0, sp);
	}
}
