/*
 * Runs the same trigger-driven stop sequence for a longer route. Start disables nine
 * PassengerScripts. The tags "Level5" through "Level5.5" enable them in fixed groups, with markers
 * for all but "Level5", and "Level5.6" finishes the level. Each marker coroutine waits two seconds
 * of scaled time and then destroys its objects, and the last wait also ends in LevelComplete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewBehaviourScript1 : MonoBehaviour {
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
	public PassengerScript m5;
	public PassengerScript md5;
	public PassengerScript m6;
	public PassengerScript md6;
	public PassengerScript f3;
	public PassengerScript fd3;
	public GameObject d;
	public GameObject d1;
	public GameObject d2;
	public GameObject d3;
	public GameObject d4;
	public GameObject d5;
	public GameObject d6;
	public GameObject d7;
	public GameObject d8;
	public GameObject LevelComplete;


	void Start () {
		m1.enabled = false;		
		m2.enabled = false;
		m3.enabled = false;		
		m4.enabled = false;
		m5.enabled = false;		
		m6.enabled = false;

		f1.enabled = false;		
		f2.enabled = false;
		f3.enabled = false;		
	}
	void Update () {

	}

	public void OnTriggerEnter(Collider Ot)
	{
		// "Level5" only enables f1 and shows no marker, unlike the numbered tags. "Level5.4" and
		// "Level5.5" each enable two passengers and two markers.
		if (Ot.gameObject.tag == "Level5") {
			f1.enabled = true;
		}				
		if (Ot.gameObject.tag == "Level5.1") {
			m1.enabled = true;
			d.SetActive (true);
			StartCoroutine(Passengerloading());

		}				
		if (Ot.gameObject.tag == "Level5.2") {

			m2.enabled=true;
			d1.SetActive (true);
			StartCoroutine(Passengerloading1());

		}				
		if (Ot.gameObject.tag == "Level5.3") {

			f2.enabled = true;
			m3.enabled=true;
			d2.SetActive (true);
			StartCoroutine(Passengerloading2());
		}
		if (Ot.gameObject.tag == "Level5.4") { 
			m5.enabled=true;
			
			m4.enabled = true;
			d3.SetActive (true);
			d4.SetActive (true);
			StartCoroutine(Passengerloading3());
		}
		if (Ot.gameObject.tag == "Level5.5") { 
			m6.enabled=true;

			f3.enabled = true;
			d5.SetActive (true);
			d6.SetActive (true);
			StartCoroutine(Passengerloading4());
		}
		if (Ot.gameObject.tag == "Level5.6") { 
			d7.SetActive (true);
			d8.SetActive (true);
			StartCoroutine(Passengerloading5());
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

	}
	IEnumerator Passengerloading3() {
		yield return new WaitForSeconds(2);
		Destroy(d3);
		Destroy(d4);

	}
	IEnumerator Passengerloading4() {
		yield return new WaitForSeconds(2);
		Destroy(d5);
		Destroy(d6);

	}
	IEnumerator Passengerloading5() {
		yield return new WaitForSeconds(2);
		Destroy(d7);
		Destroy(d8);

	}
	/// <summary>
	/// This starts together with Passengerloading5, so both finish two seconds after "Level5.6".
	/// Setting Time.timeScale to 0 then freezes physics and scaled timers until another script,
	/// such as MainMenu.Start, restores it.
	/// </summary>
	IEnumerator LevelCompleteloading() {
		yield return new WaitForSeconds(2);
		Time.timeScale = 0f;
		LevelComplete.SetActive(true);
	}


}
