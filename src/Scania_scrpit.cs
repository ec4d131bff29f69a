/*
 * Only stores six public wheel Transform references, and its Start and Update do nothing.
 */
using UnityEngine;

public class Scania_scrpit : MonoBehaviour {


	public Transform FrontLeftWheelT;
	public Transform FrontRightWheelT;
	
	public Transform MiddleLeftWheelT;
	public Transform MiddleRightWheelT;
	
	public Transform RearLeftWheelT;
	public Transform RearRightWheelT;




	void Start () {
	
	}
	

	void Update () {
	
	}
}
