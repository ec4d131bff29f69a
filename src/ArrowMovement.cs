/*
 * Turns this object each frame to face its current checkpoint and tracks how far away it is. Start
 * records the starting height and sets the checkpoint counter, and Update reads them. With count
 * at 0 and MaxCount at 1, only CheckPoints[0] is tracked, so that array needs at least one entry.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

	public class ArrowMovement : MonoBehaviour
	{

		private bool heyzap;
		public GameObject levelfailed;
		public GameObject tractor;
		public GameObject back_camera;

		public Transform[] CheckPoints;


		private float dist;
		private int count;
		private int MaxCount;
		private float height;

		// Use this for initialization
		void Start()
		{
			heyzap = false;

			height = transform.position.y;
			count = 0;
			MaxCount = 1;

		}

		// Update is called once per frame
		void Update()
		{
			if (transform.position.y <= 87)
			{
			}


			if (count != MaxCount)
			{
				// The target takes this object's own y, so LookAt turns it only around the
				// vertical axis and it does not tilt toward higher or lower checkpoints.
				Vector3 targetPostition = new Vector3(CheckPoints[count].position.x, transform.position.y, CheckPoints[count].position.z);
				transform.LookAt(targetPostition, transform.up);

				// This is a full 3D distance, so a height gap to the checkpoint adds to dist even
				// though the facing ignores it.
				dist = Vector3.Distance(CheckPoints[count].position, transform.position);
			}

			if (dist <= 40 && count <= MaxCount - 1)
			{
			}
		}
	}
