/*
 * Lobby screen that shows player names and the chosen game mode, then moves every client into that
 * mode's scene. On Start only the master client runs a coroutine. After a short wait, it fills its
 * own list, sends each nickname and then the mode to the other clients by RPC, and loads the
 * scene. The other clients fill their lists and load the scene when those RPCs arrive.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ListPlayer : Photon.MonoBehaviour {
	[Header("Nombre de escenas")]
	public string[] Niveles; // 0-1 es cooperativo y supervivencia.
	[Header("Lo que ve el usuario")]
	public string[] ModeNames; // 0-1 es cooperativo y supervivencia.

	public PhotonPlayer[] name2;

	public string[] name;
	public Text textPseudo;
	public Text MaxPlayers;
	public Text ModParty;

	private string partymod;

	// Use this for initialization
	void Start () {
		name2 = new PhotonPlayer[PhotonNetwork.room.PlayerCount-1]; // -1 porque incluye al host.
		name2 = PhotonNetwork.playerList; // PhotonList de players
		// Sized from this client's own player list, so the indexes sent by the host fit when both
		// lists have the same length.
		name = new string[name2.Length];

		if (PhotonNetwork.isMasterClient) {
			StartCoroutine ("getplayerlist");
		}
	}

	IEnumerator getplayerlist(){
		yield return new WaitForSeconds (0.35f); //espera un poco apra enviar los nombres
		for (int i = 0; i < name2.Length; i++) {
			name [i] = name2 [i].NickName;
			textPseudo.text += name[i] + "\n";
			photonView.RPC ("SendPlayerAll", PhotonTargets.Others, name[i],i); // Enviamos el nombre de cada jugador en rpcs.
		}
			
		// modparty is used directly as an index into ModeNames and later into Niveles.
		partymod = ModeNames[Connect.m_InstanceMod.modparty];
		ModParty.text = partymod;
		// Clients that receive this load Niveles[modpP] at once, so they change scene at the same
		// time as the host.
		photonView.RPC ("SendPlayerAllMod", PhotonTargets.Others, partymod,Connect.m_InstanceMod.modparty);

		// Only values 0, 1 and 2 load a scene here; for example, modparty 2 sets partymod to
		// ModeNames[2] and loads Niveles[2].
		if (Connect.m_InstanceMod.modparty == 0) {
			partymod = ModeNames[0];
			SceneManager.LoadScene (Niveles [0]);
			yield return null;
		} else if (Connect.m_InstanceMod.modparty == 1) {
			partymod = ModeNames[1];
			SceneManager.LoadScene (Niveles [1]);
			yield return null;
		}else if (Connect.m_InstanceMod.modparty == 2) {
			partymod = ModeNames[2];
			SceneManager.LoadScene (Niveles [2]);
			yield return null;
		}
	}

	[PunRPC]
	public void SendPlayerAll(string nam, int id){
		// id is the host's loop index, so it places the name in the same slot it has on the host.
		name [id] = nam;
		textPseudo.text += nam + "\n";
	}

	[PunRPC]
	public void SendPlayerAllMax(string max){
		MaxPlayers.text = max;
	}

	[PunRPC]
	public void SendPlayerAllMod(string mod, int modpP){
		ModParty.text = mod;
		SceneManager.LoadScene (Niveles [modpP]);
	}

	/// <summary>
	/// Uses the same index-to-scene mapping as the coroutine but also accepts 3; any other value
	/// changes nothing.
	/// </summary>
	public void CargarEscena(int modpP){
		if (modpP == 0) {
			partymod = ModeNames[0];
			SceneManager.LoadScene (Niveles [0]);
		} else if (modpP == 1) {
			partymod = ModeNames[1];
			SceneManager.LoadScene (Niveles [1]);
		}else if (modpP == 2) {
			partymod = ModeNames[2];
			SceneManager.LoadScene (Niveles [2]);
		}else if (modpP == 3) {
			partymod = ModeNames[3];
			SceneManager.LoadScene (Niveles [3]);
		}
	}
		
	// Update is called once per frame
	void Update () {
	
	}
}
