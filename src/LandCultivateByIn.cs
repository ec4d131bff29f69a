/*
 * Lays a trail of prefab copies while the tractor is inside the field's box collider. A coroutine
 * started in Start checks once per frame whether the tractor's position lies in the collider's
 * bounds. While it does, the coroutine spawns one copy per frame, alternating between the first
 * and second piece of a pair placed relative to Invisible_Cube. c counts every copy spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LandCultivateByIn : MonoBehaviour
{
    public GameObject field;
    public GameObject tractor;
    GameObject obj1, obj2;
    bool toggle;
    bool firstObj;
    public int c;
    public GameObject prefab, L, Invisible_Cube, Button;
    // Use this for initialization
    void Start()
    {
        firstObj = false;
        toggle = false;

        StartCoroutine(LandCul());

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator LandCul()
    {
        while (true)
        {
            yield return null;

            // bounds is an axis-aligned box in world space, so a rotated field is tested against
            // its enclosing box.
            if (field.GetComponent<BoxCollider>().bounds.Contains(tractor.transform.position))
            {
                if (toggle == false)
                {
                    toggle = true;
                    if (firstObj == false)
                    {
                        obj1 = Instantiate(prefab, new Vector3(Invisible_Cube.transform.position.x, Invisible_Cube.transform.position.y - 3, Invisible_Cube.transform.position.z), Invisible_Cube.transform.rotation) as GameObject;
                        c += 1;
                    }
                    else
                    {
                        obj1 = Instantiate(prefab, new Vector3(Invisible_Cube.transform.position.x, Invisible_Cube.transform.position.y, obj2.transform.position.z), transform.rotation) as GameObject;
                        c += 1;
                    }
                }
                else
                {
                    toggle = false;

                    print("2nd obj");
                    // The second piece sits 2.2 below Invisible_Cube at the first piece's z.
                    // Example: with Invisible_Cube at y 5, the y-3 branch puts a first piece at y
                    // 2 and this one at y 2.8.
                    obj2 = Instantiate(prefab, new Vector3(Invisible_Cube.transform.position.x, Invisible_Cube.transform.position.y - 2.2f, obj1.transform.position.z), transform.rotation) as GameObject;
                    c += 1;
                }
            }
        }

    }




}
