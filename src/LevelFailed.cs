using UnityEngine;

public class LevelFailed : MonoBehaviour
{

    public GameObject Levelfailed;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnTriggerEnter(Collider o)
    {

        // Shows the failed panel on touching an "fl" object; time is left running.
        if (o.gameObject.tag == "fl")
        {
            Levelfailed.SetActive(true);
        }
    }

}
