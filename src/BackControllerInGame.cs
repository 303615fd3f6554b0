/*
 * Handles the Escape key during play, keyed on GameManager.typePanel_InGame, which
 * PauseScript.Start sets to 1. Depending on the code, Escape toggles pause, turns the save-me
 * panel into game over, leaves for the Menu scene, reloads GamePlay, closes settings, or closes
 * the coin panels back to save-me. It uses the same dialog and share gate as the menu's back
 * controller.
 */
using UnityEngine;

public class BackControllerInGame : MonoBehaviour
{
		public GameObject panelPause;
		public GameObject panelSaveMe;
		public GameObject panelGameOver;
		public GameObject panelTrialPlayer;
		public GameObject panelNotMoney;
		public GameObject panelShopCoin;


		void Update ()
		{
				if (GameManager.Instance.isEnableDialog == false && GameManager.Instance.isEnablePannelShare == false) {
						if (Input.GetKeyDown (KeyCode.Escape)) {
								Debug.Log ("Stage" + PandaController.stage);
								switch (GameManager.Instance.typePanel_InGame) {
								case 1:
                                    // Pausing sets both isPauseGame and a timeScale of 0, and a
                                    // second press undoes both, so the two always change together.
                                    if (!panelPause.activeInHierarchy)
                                    {
										panelPause.SetActive (true);
										GameManager.Instance.isPauseGame = true;
										Time.timeScale = 0;
                                    } else {
										panelPause.SetActive (false);
										GameManager.Instance.isPauseGame = false;
										Time.timeScale = 1;
                                    }
												break;
								case 2:
										// Back on save-me skips to game over and sets 3, so the
										// next press leaves for the Menu scene.
										panelSaveMe.SetActive (false);
										panelGameOver.SetActive (true);
								GameManager.Instance.typePanel_InGame = 3;
										break;
								case 3:
										GameManager.Instance.typePanel_InGame = 0;
										SceneFading.Instance.LoadLevel ("Menu");
										break;
								case 4:
								// Case 4 reloads GamePlay directly through Application.LoadLevel
								// rather than through SceneFading.
								Application.LoadLevel ("GamePlay");
										GameManager.Instance.typePanel_InGame = 1;
										break;
								case 5:
										AppearOrDisObj.Instance.DisableSetting ();
										GameManager.Instance.typePanel_InGame = 1;
										break;
								case 6:
										GameManager.Instance.typePanel_InGame = 2;
										panelNotMoney.SetActive (false);
										// Cases 6 and 7 both drop back to the save-me panel (2)
										// and set isContinus.
										GameManager.Instance.isContinus = true;
										break;
								case 7:
										GameManager.Instance.typePanel_InGame = 2;
										panelShopCoin.SetActive (false);
										GameManager.Instance.isContinus = true;
										break;
								}
						}
				}
		}
}
