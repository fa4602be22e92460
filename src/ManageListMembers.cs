using Photon;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#region classTeamMember
/// <summary>
/// M.P player.
/// </summary>
[System.Serializable]
public class MPPlayer
{
	/// <summary>
	/// Slot index into Loading, pseudoText, levelText and MemberSelect. CheckList renumbers it to
	/// 0..n-1 after a player leaves.
	/// </summary>
	public int id;
	public string pseudo;
	public string level;
	public PhotonPlayer IDphoton;
}
#endregion

/// <summary>
/// M.P map config.
/// </summary>
[System.Serializable]
public class MPConfig
{
	public int idmap;
	public Sprite icon;
	public string name;
}

/// <summary>
/// Manage list members(Teammates).
/// [ONLY for INTERNET PARTY]
/// </summary>
public class ManageListMembers : Photon.MonoBehaviour
{
	/// <summary>
	/// Assigned on every FixedUpdate rather than at start, so it stays null until the first physics
	/// step.
	/// </summary>
	public static ManageListMembers instance;

	#region HEADER variables
	[Header("Audio Music Room")]
	/// <summary>
	/// The music main menu.
	/// </summary>
	public AudioSource MusicMainMenu;
	/// <summary>
	/// The audio.
	/// </summary>
	public AudioSource audio;
	/// <summary>
	/// The audio2.
	/// </summary>
	public AudioSource audio2;
	/// <summary>
	/// The music.
	/// </summary>
	public AudioClip music;
	/// <summary>
	/// The dixsec.
	/// </summary>
	public AudioClip dixsec;

	[Header("GameObject Chat")]
	/// <summary>
	/// The title.
	/// </summary>
	public GameObject title;

	/// <summary>
	/// The players in room.
	/// </summary>
	public int PlayersInRoom;

	[Header("List Member(s)")]
	/// <summary>
	/// The players list.
	/// [List all players connected]
	/// </summary>
	public List<MPPlayer> playersList = new List<MPPlayer>();

	[Header("GameObject for Member(s) in list")]
	/// <summary>
	/// The loading.
	/// [This picture who show players in party game]
	/// </summary>
	public GameObject[] Loading;

	/// <summary>
	/// The pseudo text.
	/// [Show pseudo on the list pictures]
	/// </summary>
	public Text[] pseudoText;

	/// <summary>
	/// The level text.
	/// [Show player level on the list pictures]
	/// </summary>
	public Text[] levelText;

	/// <summary>
	/// The select.
	/// [Selectable player in list]
	/// </summary>
	public Selectable[] MemberSelect;

	[Header("Config for Icon Map")]
	/// <summary>
	/// The map.
	/// [GO object for icon map with name and icon-image]
	/// </summary>
	public GameObject map;

	/// <summary>
	/// The name map.
	/// </summary>
	public Text nameMap;

	/// <summary>
	/// The image map.
	/// </summary>
	public Image ImageMap;

	/// <summary>
	/// The map actu.
	/// </summary>
	public int MapActu;

	/// <summary>
	/// The configuration map.
	/// </summary>
	public List<MPConfig> configMap = new List<MPConfig>();

	/// <summary>
	/// The button map.
	/// [Button who open a list of map who can choose by the client]
	/// </summary>
	public GameObject[] BtnMap;

	/// <summary>
	/// The room countdown.
	/// [seconds for launch game]
	/// </summary>
	public float RoomCountdown = 60f;

	[Header("Time Room")]
    /// <summary>
    /// The time room.
    /// [TimeReste to play]
    /// </summary>
	public Text timeRoom;

    [Header("Esperando Jugadores")]
    /// <summary>
    /// [Texto de Espera de Jugadores]
    /// </summary>
    public Text JugadoresListos;

    /// <summary>
    /// The button seletion.
    /// [Botones para seleccionar el mapa]
    /// </summary>
    public GameObject BotonesSeleccion;
	#endregion

	#region HIDD variables
	/// <summary>
	/// The players max/maxplayers.
	/// </summary>
	[HideInInspector]
	public int PlayerMax;

	/// <summary>
	/// The mod the party (Mode de jeu on form of string).
	/// </summary>
	[HideInInspector]
	public string ModParty;

	/// <summary>
	/// The mod (Mode de jeu in form of number(int)).
	/// </summary>
	[HideInInspector]
	public int Mod;

    /// <summary>
    /// The salon Completo,True means the room is full
    /// </summary>
    public bool SalonCompleto;

	/// <summary>
	/// Latches after the ten-second clip plays, so the clip plays once per countdown.
	/// </summary>
	bool playsound; //only play if this bool is false
	#endregion


    /// <summary>
    /// Opens or closes the room depending on how many players are in the list.
    /// </summary>
    public void FixedUpdate()
	{
		instance = this;

		if (PhotonNetwork.isMasterClient)
		{
			//when we reach the minimum of players we can play
			if (this.playersList.Count >= Connect.MinimunPlayers)
			{
				// This branch is checked first, so when the minimum equals maxplayers the
				// close-room branch below never runs. Zeroing RoomCountdown ends the Countdown
				// loop on its next frame, which sends LoadSceneAll.
				if (this.playersList.Count == Connect.MinimunPlayers)
				{
					PhotonNetwork.room.IsVisible = true; //we can joined the room if he's start the party
					PhotonNetwork.room.IsOpen = true; //the room is open
					this.SalonCompleto = true;

					this.RoomCountdown = 0f;
				}
				else if (this.playersList.Count == Connect.m_InstanceMax.maxplayers)
				{
					//if the max of players have join the party we need to close de room to other party and wait for launch party
					PhotonNetwork.room.IsVisible = false; //room is hide
					PhotonNetwork.room.IsOpen = false; //the room is close
					this.SalonCompleto = true;

					//timeout before launch game
					this.RoomCountdown = 15f;
				}
			}
			else if (this.playersList.Count < Connect.MinimunPlayers)
			{
				//if less than the minimum of players in the list we set it back to its original state
				PhotonNetwork.room.IsVisible = true;
				PhotonNetwork.room.IsOpen = true; //the room is open
				// Clearing SalonCompleto makes Countdown go back to pushing its timer back to 6 s.
				this.SalonCompleto = false;
            }
		}
	}

	/// <summary>
	/// On start, We set all configuration how we want.
	/// </summary>
	public void Start()
	{
		//Stop music when we are OnStart scene
		this.MusicMainMenu.Stop();

		//Check if max is more than 16 or less than 2/no value
		if (this.PlayerMax > 16)
		{
			// Clamped to 2..16 because PlayerMax sets the MemberSelect loop below. For example, 0
			// becomes 2 and 20 becomes 16. MemberSelect needs at least PlayerMax entries.
			this.PlayerMax = 16;
		}
		else if (this.PlayerMax <= 1)
		{
			this.PlayerMax = 2;
		}

		//masterclient only acces to button-map
		if (PhotonNetwork.isMasterClient)
		{
			//we activate the other button for all maps list to select
			for (int i = 0; i < this.BtnMap.Length; i++)
			{
				this.BtnMap[i].SetActive(true);
			}

			// AllBuffered with the master's PhotonNetwork.time, so players who join later also run
			// StartCountdown and subtract the time already elapsed.
			photonView.RPC("StartCountdown", PhotonTargets.AllBuffered, PhotonNetwork.time);
		}

		//the select which party mode they want
		if (Connect.m_InstanceMod.modparty == 0)
		{
			// modparty values outside 0-2 leave ModParty unchanged.
			this.ModParty = "DEATHMATCH";
		}
		else if (Connect.m_InstanceMod.modparty == 1)
		{
			this.ModParty = "TEAM DEATHMATCH";
		}
		else if (Connect.m_InstanceMod.modparty == 2)
		{
			this.ModParty = "CAPTURE THE FLAG";
		}

		//this is the party mode and show on screen
		this.title.GetComponent<Text>().text = this.ModParty; // Get party mode text

		//We show the list of players join the room
		for (int y = 0; y < this.PlayerMax; y++)
		{
			this.MemberSelect[y].gameObject.SetActive(true);
		}

		//play music along the countdown
		this.audio.PlayOneShot(music);
		
		//We join the room if we done all previous instructions
		Join(PhotonNetwork.player, ClickMenuMain.m_InstancePseudo.pseudo, ClickMenuMain.m_InstanceLevel.level);
		// Join registers this player with the master first. receiveConfig then asks the master for
		// the current map.
		receiveConfig();
	}

	/// <summary>
	/// This function is for RPC
	/// </summary>
	/// <param name="elevatorCountdownTimerStart">Photon time.</param>
	[PunRPC]
	private void StartCountdown(double elevatorCountdownTimerStart)
	{
		//We set countdown by default, then take off the time since the master started it
		StartCoroutine("Countdown");
		// StartCoroutine runs Countdown up to its first yield at once, which sets the timer to 20.
		// Subtracting afterwards keeps the offset. For example, a player who joins 3 s after the
		// master started gets 20 − 3 = 17.
		this.RoomCountdown -= (float)(PhotonNetwork.time - elevatorCountdownTimerStart);
	}

	#region IEnumerator(es)
	/// <summary>
	/// Countdown, Launch game when timeout
	/// </summary>
	/// <returns>Yield time end of the countdown time</returns>
	private IEnumerator Countdown()
	{
		//we set count down at 20s
		this.RoomCountdown = 20f;
		this.BotonesSeleccion.SetActive(false);

        while (RoomCountdown > 0)
		{
			yield return new WaitForEndOfFrame();
			RoomCountdown -= Time.deltaTime;
            // The "00" format rounds, so 4.6 shows as 05.
            this.timeRoom.text = RoomCountdown.ToString("00");

			//when masterclient send RPC to all selected players
			if (PhotonNetwork.isMasterClient)
			{
				//when the room is loading, we close it so no one can access
				if (RoomCountdown <= 5f)
				{
					//we set two other bool to false because we'are loading the scene
					//we cannot connect one another player to ce room
					Debug.Log("Room close");

					//we set all button map to false to block client to notify master with this change need
					for (int i = 0; i < this.BtnMap.Length; i++)
					{
						this.BtnMap[i].SetActive(false);
					}
				}

				// Only the master's timer is pushed back to 6 s. Client timers run on, and only
				// the master's loop end sends LoadSceneAll.
				if (RoomCountdown <= 1f && !this.SalonCompleto)
				{
					RoomCountdown = 6f;
					this.JugadoresListos.text = "Esperando a mas jugadores";
				}
				else if (this.SalonCompleto)
				{
					this.JugadoresListos.text = "Jugadores Listos, Iniciando partida...";

					PhotonNetwork.room.IsVisible = true; //on peut rejoindre le salon quoi qu'il arrive
					PhotonNetwork.room.IsOpen = true; //le salon est ouvert
				}
			}

			//we 2nd stop audio
			if (RoomCountdown <= 10.25f)
			{
				// The clip plays on audio2, so stopping audio here ends only the music.
				this.audio.Stop();
			}

			//when we've at 10.5f, we play Audioclip and set playsound to true
			if (RoomCountdown <= 10.5f && !this.playsound)
			{
				this.audio2.PlayOneShot(dixsec);
				this.playsound = true;
			}
		}

		// The master alone ends the lobby. LoadSceneAll goes to All, the master included.
		if (PhotonNetwork.isMasterClient)
		{
			//when the countdown end we can launch the end of the list and launch the party
			this.photonView.RPC("LoadSceneAll", PhotonTargets.All);
		}
	}
	#endregion

	#region RPC
	/// <summary>
	/// Loads the scene to all.
	/// RPC
	/// </summary>
	[PunRPC]
	public void LoadSceneAll()
	{
		//[Salud fade]
		AutoFade.m_Instance.BeginFade (1);

		StartCoroutine ("LoadLevel");
	}
	#endregion

	#region test list
	/// <summary>
	/// When client join the room
	/// </summary>
	/// <param name="photon">Photon id.</param>
	/// <param name="pseudo">Name in string.</param>
	/// <param name="level">Level in string.</param>
	public void Join(PhotonPlayer photon, string pseudo, string level)
	{
		//count in room player
		this.PlayersInRoom = this.CountInRoom();
		// PlayersInRoom already counts this player, so the master stores id = count − 1. For
		// example, the third player in gets slot 2.
		this.photonView.RPC("CmdAddPlayerToList", PhotonTargets.MasterClient, photon, pseudo, level, this.PlayersInRoom);
	}

	/// <summary>
	/// Receives the config when client join room.
	/// </summary>
	public void receiveConfig()
	{
		this.photonView.RPC("demandConfig", PhotonTargets.MasterClient);
	}

	/// <summary>
	/// Demands the config.
	/// [Masterclient only RPC]
	/// </summary>
	[PunRPC]
	public void demandConfig()
	{
		// Only the entry whose idmap equals MapActu is sent. If none matches, clients receive
		// nothing.
		foreach (MPConfig config in this.configMap)
		{
			if (config.idmap == this.MapActu)
			{
				this.photonView.RPC("sendConfig", PhotonTargets.Others, config.idmap, config.name);
			}
		}
		//we show button for player can choose the map
		this.map.SetActive(true);
	}

	/// <summary>
	/// Sends the config when client join room.
	/// [All clients can receive this RPC]
	/// </summary>
	/// <param name="idmap">Identifier map.</param>
	/// <param name="name">Name in string.</param>
	[PunRPC]
	public void sendConfig(int idmap, string name)
	{
		// The lookup is by idmap, not by list position. The name comes from the master, while the
		// icon comes from the local configMap.
		foreach (MPConfig config in this.configMap)
		{
			if (config.idmap == idmap)
			{
				this.MapActu = idmap;
				this.nameMap.text = name;
				this.ImageMap.sprite = config.icon;
			}
		}
		//we show button for player can choose the map
		this.map.SetActive(true);
	}

	/// <summary>
	/// /!\DO NOT USE SendPlayerToAll/!\ [SAME EFFECT AS RPC.ALLBUFFERED]
	/// [Player(s) is add in list (by masterclient only)]
	/// </summary>
	/// <param name="uniqueID">Unique identifier photon.</param>
	/// <param name="pse">Pseudo in string.</param>
	/// <param name="lvl">level in string.</param>
	/// <param name="PlayersInRoom">Players in the room.</param>
	[PunRPC]
	public void CmdAddPlayerToList(PhotonPlayer uniqueID, string pse, string lvl, int PlayersInRoom)
	{
		if (!PhotonNetwork.isMasterClient)
		{
			return;
		}

		MPPlayer newMember = new MPPlayer();
		newMember.id = PlayersInRoom - 1;
		newMember.pseudo = pse;
		newMember.level = lvl;
		newMember.IDphoton = uniqueID;
		this.playersList.Add(newMember);

		foreach (MPPlayer player in this.playersList)
		{
			this.Loading[player.id].SetActive(false);
			this.pseudoText[player.id].gameObject.SetActive(true);
			this.pseudoText[player.id].text = "  " + player.pseudo;
			this.levelText[player.id].gameObject.SetActive(true);
			this.levelText[player.id].text = player.level;
			this.MemberSelect[player.id].interactable = true;
		}

		// After the master's list changes, clients rebuild theirs from scratch: one clear, then
		// one RPC per member.
		this.RpcAddPlayerToList (PlayersInRoom);
	}

	/// <summary>
	/// MASTERCLIENT SEND A LIST TO ALL
	/// </summary>
	/// <param name="countplayer">Countplayer.</param>
	public void RpcAddPlayerToList(int countplayer)
	{
		// Sent first, so each client empties its list before the members below are added again.
		this.photonView.RPC("RpcClearList", PhotonTargets.Others);

		foreach (MPPlayer player in this.playersList)
		{
			this.photonView.RPC("RpcAddPlayerToList2", PhotonTargets.Others, player.pseudo, player.level, player.IDphoton, player.id, countplayer);
		}
	}

	/// <summary>
	/// /!\DO NOT USE SendPlayerToAll/!\ [SAME EFFECT AS RPC.ALLBUFFERED]
	/// Check the list for remove player has leave {only MasterClient}
	/// </summary>
	/// <param name="idview">Photon id view.</param>
	[PunRPC]
	public void CheckList(PhotonPlayer idview)
	{
		//count in room player
		this.PlayersInRoom = this.CountInRoom();

		foreach (MPPlayer player in this.playersList)
		{
			// Every current slot is hidden first, because after renumbering the last slot may no
			// longer be used.
			this.Loading[player.id].SetActive(true);
			this.pseudoText[player.id].gameObject.SetActive(false);
			this.pseudoText[player.id].text = string.Empty;
			this.levelText[player.id].gameObject.SetActive(false);
			this.levelText[player.id].text = string.Empty;
			this.MemberSelect[player.id].interactable = false;
		}

		//recupère dans la liste joueur celui qui a quitté
		MPPlayer removePlayer = null;
		foreach (MPPlayer playerDeco in this.playersList)
		{
			if (playerDeco.IDphoton == idview)
			{
				removePlayer = playerDeco;
			}
		}

		// If the leaving player is not in the list, nothing is removed, but the slots are still
		// renumbered and redrawn.
		if (removePlayer != null)
		{
			this.playersList.Remove(removePlayer);
		}

		// Packs the slots. For example, removing slot 1 from [0,1,2] moves slot 2 down to 1.
		for (int i = 0; i < this.playersList.Count; i++)
		{
			this.playersList[i].id = i;
		}

		foreach (MPPlayer player in this.playersList)
		{
			this.Loading[player.id].SetActive(false);
			this.pseudoText[player.id].gameObject.SetActive(true);
			this.pseudoText[player.id].text = "  " + player.pseudo;
			this.levelText[player.id].gameObject.SetActive(true);
			this.levelText[player.id].text = player.level;
			this.MemberSelect[player.id].interactable = true;
		}

		//on envoi la liste a tous mis a jour (seul le master)
		if (PhotonNetwork.isMasterClient)
			this.RpcAddPlayerToList(PlayersInRoom);
	}

	/// <summary>
	/// /!\DO NOT USE SendPlayerToAll/!\ [SAME EFFECT AS RPC.ALLBUFFERED]
	/// [Clear list]
	/// </summary>
	[PunRPC]
	public void RpcClearList()
	{
		//on ne fait rien si on est le master
		if (PhotonNetwork.isMasterClient)
		{
			return;
		}

		foreach (MPPlayer player in this.playersList)
		{
			this.Loading[player.id].SetActive(true);
			this.pseudoText[player.id].gameObject.SetActive(false);
			this.pseudoText[player.id].text = string.Empty;
			this.levelText[player.id].gameObject.SetActive(false);
			this.levelText[player.id].text = string.Empty;
			this.MemberSelect[player.id].interactable = false;
		}

		// Slots are hidden before clearing, since each entry's id is needed to find its UI slot.
		this.playersList.Clear();
	}

	/// <summary>
	/// /!\DO NOT USE SendPlayerToAll/!\ [SAME EFFECT AS RPC.ALLBUFFERED]
	/// [Add player in list (2nd RPC to clear list)]
	/// </summary>
	/// <param name="playerName">Player name.</param>
	/// <param name="playerlevel">Player level.</param>
	/// <param name="photonID">Photon identifier.</param>
	/// <param name="idplayer">Identifier player.</param>
	/// <param name="countplayer">Countplayer.</param>
	[PunRPC]
	public void RpcAddPlayerToList2(string playerName, string playerlevel, PhotonPlayer photonID, int idplayer, int countplayer)
	{
		//the masterclient already has the list
		if (PhotonNetwork.isMasterClient)
		{
			return;
		}

		MPPlayer newMember = new MPPlayer();
		newMember.id = idplayer;
		newMember.pseudo = playerName;
		newMember.level = playerlevel;
		newMember.IDphoton = photonID;
		// idplayer is the master's slot number, so the UI arrays must cover it.
		this.playersList.Add(newMember);

		foreach (MPPlayer player in this.playersList)
		{
			this.Loading[player.id].SetActive(false);
			this.pseudoText[player.id].gameObject.SetActive(true);
			this.pseudoText[player.id].text = "  " + player.pseudo;
			this.levelText[player.id].gameObject.SetActive(true);
			this.levelText[player.id].text = player.level;
			this.MemberSelect[player.id].interactable = true;
		}
	}

	#region MapChoice
	/// <summary>
	/// Sends the next previous map.
	/// </summary>
	/// <param name="stat">Stat(next or previous) in string.</param>
	public void SendNextPreviousMap(string stat)
	{
		// stat must be exactly "Next" or "Previous"; any other value only sends the current map
		// again. Wrapping treats MapActu as a position 0..Count−1 while lookups match idmap, so
		// idmap values need to run 0..Count−1.
		if (stat == "Next")
		{
			if (this.MapActu < this.configMap.Count - 1)
			{
				this.MapActu++;
			}
			else
			{
				this.MapActu = 0;
			}
		}
		else if (stat == "Previous")
		{
			if(this.MapActu > 0)
			{
				this.MapActu--;
			}
			else
			{
				this.MapActu = configMap.Count - 1;
			}
		}

		foreach (MPConfig config in this.configMap)
		{
			if (config.idmap == this.MapActu)
			{
				this.nameMap.text = config.name;
				this.ImageMap.sprite = config.icon;
			}
		}
		//after the change, masterclient send the new icon map
		this.demandConfig();
	}
	#endregion

	#region callback
	/// <summary>
	/// PUN calls this on every client. The check turns the buttons on only for the new master.
	/// </summary>
	private void OnMasterClientSwitched(PhotonPlayer newMasterClient)
	{
		//we send to the next masterclient that he can change button map
		if (PhotonNetwork.isMasterClient)
		{
			for (int i = 0; i < this.BtnMap.Length; i++)
			{
				this.BtnMap[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Raises the photon player disconnected event.
	/// We get the player who leave the game and remove on the list
	/// </summary>
	/// <param name="player">Player.</param>
	public void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
		// Runs on every client. Each one redraws its own list, and only the master broadcasts the
		// result.
		this.CheckList(player);
	}
	#endregion
	#endregion

	#region search playersRoom
	/// <summary>
	/// Count players in room.
	/// </summary>
	/// <returns>The in room.</returns>
	private int CountInRoom()
	{
        return PhotonNetwork.room.PlayerCount;
	}
	#endregion

	/// <summary>
	/// Loads the level.
	/// </summary>
	/// <returns>The level.</returns>
	IEnumerator LoadLevel()
	{
		// The wait gives the fade started in LoadSceneAll time to run before switching to "Load".
		yield return new WaitForSeconds(1.5f);

		PhotonNetwork.LoadLevel("Load");

		StopCoroutine("LoadLevel");
	}
}
