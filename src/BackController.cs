/*
 * Handles the Escape (Android back) key on the main menu. Each frame where no dialog and no share
 * panel is open, it reads GameManager.typePanel to find which menu panel is on top. It closes that
 * panel, either through AppearOrDisObj or with SetActive, and writes the typePanel of the screen
 * beneath it. This only works if every script that opens a panel first sets typePanel to that
 * panel's code, as MenuScript does. On the home screen (1), the first press shows the exit panel
 * and a second press quits.
 */
using UnityEngine;

public class BackController : MonoBehaviour
{
		public GameObject panelExit;
		public GameObject panelSuper;
		public GameObject panelCombo1;
		public GameObject panelCombo3;
		public GameObject panelNotMoney;
		public GameObject panelShopCoin;

		// Update is called once per frame
		void Update ()
		{
				// While DisableDialog's object is active or the share panel is open, this script
				// ignores Escape and those panels handle the key.
				if (GameManager.Instance.isEnableDialog == false && GameManager.Instance.isEnablePannelShare == false) {
						if (Input.GetKeyDown (KeyCode.Escape)) {
								switch (GameManager.Instance.typePanel) {
								case 1:
										// Home screen takes two presses: the first shows the exit
										// confirmation, and a press while it is showing quits the
										// application.
										if (!panelExit.activeInHierarchy) {
												panelExit.SetActive (true);
										} else {
												Application.Quit ();
										}
										break;
								case 2:
										AppearOrDisObj.Instance.DisableShop ();
										GameManager.Instance.typePanel = 1;
										AppearOrDisObj.Instance.EnableLeaderBoard ();
										break;
								case 3:
										GameManager.Instance.typePanel = 1;
										AppearOrDisObj.Instance.DisableSetting ();
										break;
								case 4:
										GameManager.Instance.typePanel = 3;
										AppearOrDisObj.Instance.DisableTut ();
										break;
								case 5:
										AppearOrDisObj.Instance.DisablePopUpSale ();
										GameManager.Instance.typePanel = 2;
										// The sale popup sits over the shop, so back returns to 2
										// and declines the offer for the character currently held
										// by BuyCharacterScript.
										BuyCharacterScript.Instance.NoThank (BuyCharacterScript.Instance.idCharacter);
										break;
								case 6:
										AppearOrDisObj.Instance.DisableMoreGame ();
										GameManager.Instance.typePanel = 1;
										break;
								case 7:
										AppearOrDisObj.Instance.DisableSpuerGift ();
										GameManager.Instance.typePanel = 1;
										AppearOrDisObj.Instance.EnableLeaderBoard ();
										break;
								case 8:
										EventManager.Instance.TriggerEvent (new EventDisTickAll ());
										AppearOrDisObj.Instance.DisableInvite ();
										// The invite panel can be reached from the super gift
										// panel or from the home screen, so the check on
										// panelSuper decides whether back lands on 7 or on 1.
										if (panelSuper.activeInHierarchy) {
												GameManager.Instance.typePanel = 7;
										} else {
												GameManager.Instance.typePanel = 1;
												AppearOrDisObj.Instance.EnableLeaderBoard ();
										}
										break;
								case 9:
										// Both combo checks run independently; if neither combo
										// panel is active, typePanel stays at 9.
										if (panelCombo1.activeInHierarchy) {
												GameManager.Instance.typePanel = 1;
												panelCombo1.transform.parent.gameObject.SetActive (false);
										}
										if (panelCombo3.activeInHierarchy) {
												GameManager.Instance.typePanel = 1;
												panelCombo3.transform.parent.gameObject.SetActive (false);
										}
										break;
								case 10:
										panelNotMoney.SetActive (false);
										// Cases 11, 10 and 9 form a stack: closing the coin shop
										// returns to the not-enough-money panel, and closing that
										// returns to the combo panel.
										GameManager.Instance.typePanel = 9;
										break;
								case 11:
										panelShopCoin.SetActive (false);
										GameManager.Instance.typePanel = 10;
										break;
								case 12:
										EventManager.Instance.TriggerEvent (new EventDisTickAll ());
										AppearOrDisObj.Instance.DisableInvite ();
										GameManager.Instance.typePanel = 5;
										break;
								}
						}
				}
		}
}
