/*
 * Runs the shortest form of the stop sequence. Start disables four PassengerScripts. The tags
 * "Level3" through "Level3.2" enable them, with markers that vanish after two seconds for all but
 * "Level3". "Level3.3" clears the last two markers and completes the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewBehaviourScript2 : MonoBehaviour {
	public PassengerScript m1;
	public PassengerScript m2;
	public PassengerScript f1;
	public PassengerScript f2;

	public PassengerScript md1;
	public PassengerScript md2;
	public PassengerScript fd1;
	public PassengerScript fd2;
	public GameObject d;
	public GameObject d1;
	public GameObject d2;
	public GameObject d3;
	public GameObject LevelComplete;


	void Start () {
		f1.enabled = false;		
		m1.enabled = false;
		f2.enabled = false;		
		m2.enabled = false;
	}

	void Update () {

	}

	public void OnTriggerEnter(Collider Ot)
	{
		if (Ot.gameObject.tag == "Level3") {
			f1.enabled = true;
		}				
		if (Ot.gameObject.tag == "Level3.1") {
			m1.enabled = true;
			d.SetActive (true);
			StartCoroutine(Passengerloading());

		}				
		if (Ot.gameObject.tag == "Level3.2") {


			m2.enabled=true;
			f2.enabled = true;
			d1.SetActive (true);
			StartCoroutine(Passengerloading1());
		}				
		if (Ot.gameObject.tag == "Level3.3") { 
			
			d2.SetActive (true);
			d3.SetActive (true);
			StartCoroutine(Passengerloading2());
			StartCoroutine(LevelCompleteloading());
		}

	}

	IEnumerator Passengerloading() {
		yield return new WaitForSeconds(2);
		Destroy(d);

	}
	IEnumerator Passengerloading1() {
		yield return new WaitForSeconds(2);
		Destroy(d1);
	}
	IEnumerator Passengerloading2() {
		yield return new WaitForSeconds(2);
		Destroy(d2);
		Destroy(d3);

	}
	/// <summary>
	/// Waits the same two seconds as the final marker coroutine, then pauses time and shows
	/// LevelComplete.
	/// </summary>
	IEnumerator LevelCompleteloading() {
		yield return new WaitForSeconds(2);
		Time.timeScale = 0f;
		LevelComplete.SetActive(true);
	}



}
