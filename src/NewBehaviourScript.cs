/*
 * Runs a level's passenger stops from trigger tags met by the object carrying this script. Start
 * disables six PassengerScript components. The tags "Level4" through "Level4.3" each enable some
 * of them, and all but "Level4" show marker objects that a coroutine destroys two seconds later.
 * "Level4.4" clears the last markers and, after the same delay, freezes time and shows
 * LevelComplete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	public PassengerScript m1;
	public PassengerScript md1;
	public PassengerScript f1;
	public PassengerScript fd1;

	public PassengerScript m2;
	public PassengerScript m3;
	public PassengerScript md2;
	public PassengerScript md3;


	public PassengerScript f2;
	public PassengerScript m4;
	public PassengerScript fd2;
	public PassengerScript md4;
	public GameObject d;
	public GameObject d1;
	public GameObject d2;
	public GameObject d3;
	public GameObject d4;
	public GameObject d5;
	public GameObject LevelComplete;


    void Start () {
		f1.enabled = false;		
		m1.enabled = false;

		m2.enabled = false;		
		m3.enabled = false;

		f2.enabled = false;		
		m4.enabled = false;
	}
	void Update () {
		
	}

	 public void OnTriggerEnter(Collider Ot)
	{
		// Tags are compared as exact strings, so "Level4" does not match "Level4.1".
		if (Ot.gameObject.tag == "Level4") {
			m1.enabled = true;


		}				
		if (Ot.gameObject.tag == "Level4.1") {
			f1.enabled = true;
			d.SetActive (true);
			StartCoroutine(Passengerloading());
		}				
		if (Ot.gameObject.tag == "Level4.2") {
			
			m2.enabled=true;

			m3.enabled=true;
			d1.SetActive (true);
			StartCoroutine(Passengerloading1());

		}				
		if (Ot.gameObject.tag == "Level4.3") {
		
			f2.enabled = true;

			m4.enabled = true;
			d2.SetActive (true);
			d3.SetActive (true);
			StartCoroutine(Passengerloading2());

		}
		if (Ot.gameObject.tag == "Level4.4") 
		{
			d4.SetActive (true);
			d5.SetActive (true);
			StartCoroutine(Passengerloading3());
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
	IEnumerator Passengerloading3() {
		yield return new WaitForSeconds(2);
		Destroy(d4);
		Destroy(d5);

	}
	/// <summary>
	/// Setting Time.timeScale to 0 stops physics and any further WaitForSeconds until another
	/// script sets it back; MainMenu.Start resets it to 1.
	/// </summary>
	IEnumerator LevelCompleteloading() {
		yield return new WaitForSeconds(2);
		Time.timeScale = 0f;
		LevelComplete.SetActive(true);
	}
		

}
