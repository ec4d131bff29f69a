/*
 * Runs level one from trigger hits on this object. A start trigger sets the pickup passenger
 * walking. An end trigger shows a drop-off marker, starts the drop-off passenger and schedules
 * level completion. An fl trigger shows the failure screen.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollision_1 : MonoBehaviour {

	 public PassengerScript male;

	 public PassengerScript drop;

	public GameObject d;

	public GameObject LevelComplete;

	public GameObject LevelFailed;



	void Start () {
		male.enabled=false;
	

	
	}
	void Update () {
	
	}

	public void OnTriggerEnter(Collider o)
	{
		
		if (o.gameObject.tag == "level1start") 
		{
			male.enabled=true;
			
		}
		if (o.gameObject.tag == "level1end") 
		{
			d.SetActive(true);
			
			drop.enabled=true;
			
			// Drop-off marker is destroyed after 3 seconds of real time, while the level complete
			// screen appears after 2 and freezes time.
			StartCoroutine(Passengerloading ());
			StartCoroutine(LevelCompleteloading ());
			
		}
		if (o.gameObject.tag == "fl") 
		{
			LevelFailed.SetActive(true);
		}
		
	}
	IEnumerator Passengerloading()
	{
		// This is a real-time wait because scaled time stops once LevelCompleteloading sets
		// timeScale to 0.
		yield return new WaitForSecondsRealtime(3f);
		Destroy(d);
	}
	
	IEnumerator LevelCompleteloading()
	{
		yield return new WaitForSeconds(2f);
		Time.timeScale = 0;
		LevelComplete.SetActive(true);
		
	}
}
