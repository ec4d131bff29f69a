/*
 * Spins a pickup. A hit from the Player-tagged object plays a sound, adds 10 to power and destroys
 * powerrr. OnGUI shows power as a percentage.
 */
using UnityEngine;

public class Powerup : MonoBehaviour {

	public float speed = 60;
	public AudioClip powersound;
	static public int power;
	public GameObject powerrr;
	
	void Start () 
	{

	}
	
	void Update () 
	{
		// Spins at 10 * speed degrees per second, so the default of 60 gives 600.
		transform.Rotate (Vector3.up * Time.deltaTime * 10 * speed);
	}
	
	
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Player") 
		{
			GetComponent<AudioSource>().PlayOneShot(powersound);
			power +=10;
			Destroy (powerrr);
		}
	}

	void OnGUI()
	{
		GUI.Label(new Rect(Screen.width*0.2f, Screen.height*0.01f, Screen.width*0.3f, Screen.height*0.3f),"Engin Power : " +power + " %");
	}
	void addpower ()
	{
		power = power + 5;
	}
}
