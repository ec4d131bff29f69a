/*
 * Lets one button step through four camera objects in a loop. The counter c records which camera
 * is showing, and each press turns that camera's successor on and all the others off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class CameraChange : MonoBehaviour

{
	public GameObject MainCamera;
	public GameObject LeftCamera;
	public GameObject RightCamera;
	public GameObject TopCamera;
	public GameObject c1;
	public GameObject c2;
	public GameObject c3;
	public GameObject c4;
	public int c;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Each call moves c one step through 0→1→2→3→0 and shows Left, Right, Top and then Main. A c
	/// outside 0 to 3 matches no branch, so nothing changes. Because c is public, its starting
	/// value can be set from outside.
	/// </summary>
	public void CamChangeLeft()
	{
		print ("value");
		if (c == 0)
		{
			LeftCamera.SetActive(true);

			RightCamera.SetActive(false);
			TopCamera.SetActive(false);
			MainCamera.SetActive(false);
			
			c = 1;

		}
		else if (c == 1)
		{
			RightCamera.SetActive(true);
			TopCamera.SetActive(false);

			MainCamera.SetActive(false);
			LeftCamera.SetActive(false);
			
			c = 2;


		}
		else if (c == 2)
		{
			TopCamera.SetActive(true);

			MainCamera.SetActive(false);
			LeftCamera.SetActive(false);
			RightCamera.SetActive(false);
			
			c = 3;

		}
		else if (c == 3)
		{
			MainCamera.SetActive(true);

			LeftCamera.SetActive(false);
			RightCamera.SetActive(false);
			TopCamera.SetActive(false);
			
			c = 0;

		}





	}

}
