using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    int c;
    public GameObject[] Cubes;
    public GameObject Levelcomplete;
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

        if (o.gameObject.tag == "Comp")
        {
            c += 1;
            // c is incremented before indexing, so Cubes[0] is never hidden, and the array needs
            // more than c elements or this throws.
            Cubes[c].SetActive(false);
        }
        if (c > 80)
        {
            Levelcomplete.SetActive(true);
        }

    }
}
