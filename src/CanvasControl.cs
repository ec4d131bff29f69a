/*
 * Handles pause, resume, restart and scene changes from UI buttons through the global
 * Time.timeScale and a pause panel.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

	public class CanvasControl : MonoBehaviour
	{
		public GameObject PausePanel;
		public GameObject Level10;
		// Use this for initialization
		 


		void Start()
		{
			// timeScale is global and survives scene loads, so it is reset here in case a scene
			// was loaded while paused.
			Time.timeScale = 1;



		}


		// Update is called once per frame
		void Update()
		{

		}

		public void Pause()
		{
			PausePanel.SetActive(true);
			Time.timeScale = 0;
		}

		public void Restart()
		{
			Time.timeScale = 1;
			PausePanel.SetActive(false);
			Application.LoadLevel(Application.loadedLevel);
		}
		public void Main_Menu()
		{
			Time.timeScale = 1;
			Application.LoadLevel(0);
		}

		public void Resume()
		{
			Time.timeScale = 1;
			PausePanel.SetActive(false);
		}
		public void Next()
		{
			Time.timeScale = 1;
			// Loads the scene at build index 2, whatever level is current.
			Application.LoadLevel(2);
		}
	}
