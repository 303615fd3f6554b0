/*
 * Shows and hides the game's UI panels by toggling GameObjects, and keeps the money label matched
 * to GameManager's MoneyGame value. Callers reach the single scene component through the static
 * Instance, which is found lazily. panelFake follows the login state: it is shown with the login
 * button, hidden while the shop is open, and shown again after the shop closes if the user is not
 * logged in.
 */
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;

public class AppearOrDisObj : MonoBehaviour
{
    private static AppearOrDisObj instance;
    public GameObject panelShop, listShop, listLeaderBoard, popUpSaleShop, popUpTut;
    public Text txtMoney;
    public GameObject panelSetting;
    public GameObject btnLoginFb;
    public GameObject panelFake;
    public GameObject panelMoreGame, panelSuperGift, panelInviteFr;
    public static AppearOrDisObj Instance
    {
        get
        {
            // The scene is searched only while instance is null, so if no component exists yet,
            // later calls search again.
            if (instance == null)
            {
                instance = FindObjectOfType<AppearOrDisObj>();
            }
            return instance;
        }
    }

    private void Awake()
    {
        // The label is filled once at Awake, so GameManager.Instance must be usable by then, and
        // later money changes need another UpdateMoney call.
        UpdateMoney();
    }

    public void EnableShop()
    {
        panelShop.SetActive(true);
        listShop.SetActive(true);
        panelFake.SetActive(false);
    }

    public void DisableShop()
    {
        panelShop.SetActive(false);
        listShop.SetActive(false);
        // panelFake comes back only if there is no Facebook login or the login button is still
        // visible.
        if (!FB.IsLoggedIn || btnLoginFb.activeInHierarchy)
        {
            panelFake.SetActive(true);
        }
    }

    public void EnableLeaderBoard()
    {
        // This guard makes Show_LeaderBoard run only when the list goes from hidden to shown, not
        // on repeated clicks.
        if (!listLeaderBoard.activeInHierarchy)
        {
            listLeaderBoard.SetActive(true);
            ShowLeaderBoard.Instance.Show_LeaderBoard();
        }
    }

    public void DisableLeaderBoard()
    {
        listLeaderBoard.SetActive(false);
    }

    public void EnablePopUpSale()
    {        
        popUpSaleShop.SetActive(true);
        
    }

    public void DisablePopUpSale()
    {
        popUpSaleShop.SetActive(false);
    }

    public void UpdateMoney()
    {
        txtMoney.text = GameManager.Instance.MoneyGame.ToString();        
    }

    public void EnableSetting()
    {
        panelSetting.SetActive(true);
    }

    public void DisableSetting()
    {
        panelSetting.SetActive(false);
    }

    public void EnableTut()
    {
        popUpTut.SetActive(true);
    }

    public void DisableTut()
    {
        popUpTut.SetActive(false);
    }
    public void EnableBtnLogin()
    {
        btnLoginFb.SetActive(true);
        panelFake.SetActive(true);
    }

    public void DisableBtnLogin()
    {
        btnLoginFb.SetActive(false);
        panelFake.SetActive(false);
    }

    public void DisableMoreGame()
    {
        panelMoreGame.SetActive(false);
    }

    public void DisableSpuerGift()
    {
        panelSuperGift.SetActive(false);
    }

    public void DisableInvite()
    {
        // If the panel is not assigned, it is looked up by tag on first use, and that lookup finds
        // only active objects.
        if (panelInviteFr == null)
        {
            panelInviteFr = GameObject.FindGameObjectWithTag("PanelInvite");
        }
        panelInviteFr.SetActive(false);
    }
}
