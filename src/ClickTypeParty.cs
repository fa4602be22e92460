/*
 * Handles picking a game mode. It disables every mode button, starts a fade and stores the mode in
 * PlayerPrefs, then arms Connect so that its next Update starts the connection.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickTypeParty : MonoBehaviour {

    public int idGameMod;

    public Button[] BtnType;

    public Connect Connecte;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void chooseTypeParty()
    {
        for (var i = 0; i < BtnType.Length; i++)
        {
            BtnType[i].interactable = false;
        }
        AutoFade.m_Instance.BeginFade(1);
        PlayerPrefs.SetInt("LevelToLoad", idGameMod);
        
        // All three flags are needed, because Connect.Update connects only when both
        // ConnectInUpdate and connect are true.
        Connecte.ConnectInUpdate = true;
        Connecte.ModParty = idGameMod;
        Connecte.connect = true;
        
    }
}
