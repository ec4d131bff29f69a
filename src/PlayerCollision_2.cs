/*
 * Runs level two from trigger hits. Level2.1 starts the male pickup passenger. Level2.2 starts the
 * female pickup and briefly shows marker d2. Level2.3 starts the female drop-off and briefly shows
 * d3, then ends the level by freezing time and showing LevelComplete after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollision_2 : MonoBehaviour {

	 public PassengerScript male_1pick;
	
	 public PassengerScript male_1drop;
	
	 public PassengerScript female_1pick;
	
	 public PassengerScript female_1drop;
		
	public GameObject d2;
	public GameObject d3;

	public GameObject LevelComplete;
	
	
	void Start () {
		// Both pickup passengers stay put until their trigger enables them.
		male_1pick.enabled=false;
		female_1pick.enabled=false;
	}
	void Update () {
		
	}
	
	public void OnTriggerEnter(Collider Other)
	{
		
		if (Other.gameObject.tag == "Level2.1") 
		{
			male_1pick.enabled=true;
			
		}
		
		if (Other.gameObject.tag == "Level2.2") 
		{
			female_1pick.enabled=true;
			d2.SetActive(true);
			
			StartCoroutine(Passengerloading ());
			
		}
		
		
		if (Other.gameObject.tag == "Level2.3") 
		{
			female_1drop.enabled=true;
			d3.SetActive(true);
			
			StartCoroutine(Passengerloading1 ());
			StartCoroutine(LevelCompleteloading ());
		}
		if (Other.gameObject.tag == "fl") 
		{
		}
		
	}
	
	IEnumerator Passengerloading()
	{
		yield return new WaitForSeconds(2f);
		
		Destroy(d2);
	}
	IEnumerator Passengerloading1()
	{
		yield return new WaitForSeconds(2f);
		
		Destroy(d3);
	}
	
	IEnumerator LevelCompleteloading()
	{
		yield return new WaitForSeconds(2f);
		Time.timeScale = 0;
		LevelComplete.SetActive(true);
		
	}
}
