/*
 * Main menu actions. Opening the party panel creates two new named GameObjects holding the
 * logged-in user name and a random level string, which other scripts read through static fields.
 * The quit button exits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PlayFab.Examples;

public class ClickMenuMain : MonoBehaviour {

    public static MyPseudo m_InstancePseudo = null;

    public static MyLevel m_InstanceLevel;

    public GameObject panelParty;

    public InputField input;

    public Button BtnPlay;

    private bool connected = false;

    public PlayFabLoginUser LoginUser;

    public void CheckInputNoEmpty()
    {
    }

    public void ShowMenuParty()
    {
        
        string username = LoginUser.GetUserName();

        panelParty.SetActive(true);
        m_InstancePseudo = new GameObject("pseudo").AddComponent<MyPseudo>();
        m_InstanceLevel = new GameObject("level").AddComponent<MyLevel>();

        m_InstancePseudo.pseudo = username;
        // Random.Range with int arguments excludes the maximum, so the level is "0" to "98".
        m_InstanceLevel.level = Random.Range(0, 99).ToString();
    }

    public void SalirDelJuego()
    {
        Application.Quit();
    }
}
