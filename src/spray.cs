/*
 * Toggles farming UI from trigger hits. Cul shows CultivateButton and hides Arrow. Uncul hides the
 * button and the fountain and shows Arrow. g hides cube. Watering turns the fountain on.
 */
using UnityEngine;
using System.Collections;

public class Spray : MonoBehaviour {
	public GameObject foutain;
	public GameObject cube;
	
	public GameObject CultivateButton;
	public GameObject CulCube;
	public GameObject UnculCube;
	public GameObject Arrow;
	public GameObject Complete;

	public GameObject button;

	void Start () {
	
	}
	

	void Update () {
	
	}

	public void OnTriggerEnter(Collider o)
	{
		if (o.gameObject.tag == "Cul") 
		{
			CultivateButton.SetActive(true);
			print ("Arrow");
			Arrow.SetActive(false);
		}
		
		if (o.gameObject.tag == "Uncul") 
		{
			CultivateButton.SetActive(false);
			// Entering an Uncul area also stops any watering that Watering started.
			foutain.SetActive(false);
			Arrow.SetActive(true);
		}
	
		if (o.gameObject.tag == "g") 
		{
		
			
			cube.SetActive(false);
		}
	}
	public void Watering()
	{
		foutain.SetActive(true);
		StartCoroutine(watering_plant());
		print ("watering");
	}
	
	IEnumerator watering_plant()
	{
		yield return new WaitForSeconds(2f);

	}
}
