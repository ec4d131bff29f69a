/*
 * Walks a passenger to the nearer of two bus doors and hides it on arrival. Start fills in missing
 * bus and door references and picks the door, and Update then moves, turns and animates the
 * passenger each frame. The level scripts keep this component disabled until a trigger enables it.
 */
using UnityEngine;

public class PassengerScript : MonoBehaviour {

	public GameObject bus;
	public Transform[] busDoor;
	/// <summary>
	/// Door index, 0 or 1, chosen in Start.
	/// </summary>
	public int moveToward;

	public float speedMoving;
	public bool inBus;
	public bool destReached;
	public float disappearAfter;
	public float stopDistance;
	public gender Gender;
	
	public enum gender {
		Male,
		Female,
		};
	float time;

	// Use this for initialization
	void Start () {
		if(bus==null)
			bus=GameObject.FindGameObjectWithTag("Player");
		// busDoor needs at least two slots, and an empty slot is filled by looking up Door1 or
		// Door2 by name.
		if(busDoor[0]==null)
			busDoor[0]=GameObject.Find("Door1").transform;
		if(busDoor[1]==null)
			busDoor[1]=GameObject.Find("Door2").transform;

		// The nearer door wins and a tie picks door 1, so distances of 3 and 5 give 0.
		if(Vector3.Distance(transform.position,busDoor[0].position)<Vector3.Distance(transform.position,busDoor[1].position))
			moveToward=0;
		else
			moveToward=1;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Vector3.Distance(transform.position,busDoor[moveToward].position)>2 && !inBus)
		{

			transform.position=Vector3.MoveTowards(transform.position,busDoor[moveToward].position, Time.deltaTime*speedMoving);
			
			if(Gender==gender.Female)
				GetComponent<Animation>().Play("walk");
			else
				GetComponent<Animation>().Play("maleWalk");

			transform.LookAt(busDoor[moveToward]);

			// Only the bus's vertical velocity is kept, which holds the bus still on x and z while
			// a passenger walks.
			Vector3 lv =bus.GetComponent<Rigidbody>().velocity;
			lv.z=0;
			lv.x=0;
			bus.GetComponent<Rigidbody>().velocity=lv;
		}
		else if(Vector3.Distance(transform.position,busDoor[moveToward].position)<=2 && !inBus)
		{
			// Within 2 units the passenger is parented to the bus and deactivated, which also
			// stops this Update.
			inBus=true;
			transform.parent=bus.transform;
			gameObject.SetActive(false);
		}
		else if(inBus)
		{
			if(Gender==gender.Female)
				GetComponent<Animation>().Play("walk");
			else
				GetComponent<Animation>().Play("maleWalk");
		}
		else if(disappearAfter>time)
		{
			time+=Time.deltaTime;

			if(Gender==gender.Female)
				GetComponent<Animation>().Play("idle");
			else
				GetComponent<Animation>().Play("maleIdle");

			destReached=true;

		}
		else
		{
			gameObject.SetActive(false);
		}
	}

}
