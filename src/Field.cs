/*
 * Switches a field between cultivated and uncultivated states by turning groups of scene objects
 * on and off. Colliders tagged "Cul" or "Unc" that enter the trigger set the marker cubes, and the
 * two public methods swap which cultivator is shown.
 */
using UnityEngine;

public class Field : MonoBehaviour {
    public GameObject Cultivator1;
    public GameObject Cultivator2;
    public GameObject Cultivate;
	public GameObject hideCultivate;
    public GameObject Cube1;
    public GameObject Cube2;
    public GameObject levelCompCube;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
    
    }
    public void OnTriggerEnter(Collider o)
    {

        // Both tag checks run in turn, but one collider has one tag, so at most one branch
        // applies.
        if (o.gameObject.tag == "Cul")
        {

           
            Cultivate.SetActive(true);
            Cube1.SetActive(true);
			Cube2.SetActive(false);
        }
        // Entering with "Unc" also hides Cultivate, unlike UnCulivateLand, which shows it.
        if (o.gameObject.tag == "Unc")
        {
            
            Cube2.SetActive(true);
            Cube1.SetActive(false);
			levelCompCube.SetActive(false);
            Cultivate.SetActive(false);
			hideCultivate.SetActive(false);
			Cultivator1.SetActive(false);
			Cultivator2.SetActive(true);
		}
    }
    /// <summary>
    /// Shows levelCompCube and hideCultivate and swaps Cultivator2 for Cultivator1. UnCulivateLand
    /// below sets each of these five objects to the opposite state.
    /// </summary>
    public void CulivateLand()
    {
		
	levelCompCube.SetActive(true);
		hideCultivate.SetActive(true);
		Cultivate.SetActive(false);
		Cultivator1.SetActive(true);
		Cultivator2.SetActive(false);
	}
    public void UnCulivateLand()
    {
		levelCompCube.SetActive(false);
		hideCultivate.SetActive(false);
		Cultivate.SetActive(true);
		Cultivator2.SetActive(true);
		Cultivator1.SetActive(false);
	}
}
