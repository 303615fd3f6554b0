/*
 * Pause menu buttons. BtnPause freezes time, and Consume resumes it. Reply and Home reset
 * timeScale to 1 and clear isPetAppear before loading a scene, because Time.timeScale carries over
 * across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{
		public GameObject PanelPause;


		void Start ()
		{
				GameManager.Instance.isPauseGame = false;
				// Code 1 makes Escape in BackControllerInGame toggle the pause panel.
				GameManager.Instance.typePanel_InGame = 1;
		}

		public void BtnPause ()
		{
				GameManager.Instance.isPauseGame = true;
				PanelPause.SetActive (true);
				Time.timeScale = 0;
		}

		public void Consume ()
		{
				GameManager.Instance.isPauseGame = false;
				PanelPause.SetActive (false);
				Time.timeScale = 1;
		}

		public void Reply ()
		{
				GameManager.Instance.isPetAppear = false;
				Time.timeScale = 1;
				GameManager.Instance.isPauseGame = false;
				SceneFading.Instance.LoadLevel ("GamePlay");
		}

		public void Home ()
		{
				GameManager.Instance.isPauseGame = false;
				GameManager.Instance.isPetAppear = false;
				Time.timeScale = 1;
				SceneFading.Instance.LoadLevel ("Menu");
		}
	
		public void Setting ()
		{
				// Code 5 lets Escape close the settings and go back to 1.
				GameManager.Instance.typePanel_InGame = 5;
				AppearOrDisObj.Instance.EnableSetting ();			
		}

}
