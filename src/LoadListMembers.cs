using System.Collections;
using Photon;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Load list members.
/// </summary>
public class LoadListMembers : Photon.MonoBehaviour
{

    /// <summary>
    /// The players name.
    /// [Store all the pseudo from connected players]
    /// </summary>
    public string[] name;

    /// <summary>
    /// The text pseudo.
    /// [Show pseudo in canvas]
    /// </summary>
    public Text[] textPseudo;

    /// <summary>
    /// The validate.
    /// [Image Validate that all players are connected]
    /// [The master client will send RPC to all players to activate this image]
    /// </summary>
    public Image[] Validate;

    /// <summary>
    /// The portrait.
    /// </summary>
    public GameObject[] portrait;

    /// <summary>
    /// The error message.
    /// [When a player leave the party before we click play | result text]
    /// </summary>
    public Text errorMessage;

    /// <summary>
    /// Set once this client has found its own pseudo in name and sent SendOkMaster, so Update sends
    /// that confirmation only once.
    /// </summary>
    private bool isok; //check if all players is loaded

    private bool partyLaunch; //launch game with the max of players

    /// <summary>
    /// Keeps EndLoad from being started again on every frame while confirmations are still missing.
    /// </summary>
    private bool Startcorou; //check if coroutine is started

    private bool playerDeco; //a player is disconnected from the room

    /// <summary>
    /// The name2.
    /// </summary>
    public PhotonPlayer[] name2;

    /// <summary>
    /// Name for load all scenes where you can do a battle royale.
    /// </summary>
    /// <value>Elements for play.</value>
    public string[] NameScenesLoad;

    /// <summary>
    /// Time Countdown
    /// </summary>
    public float RoomCountdown = 10f;

    /// <summary>
    /// The nbrprogress.
    /// [This is the increment of player who are connected to the room]
    /// </summary>
    public float nbrprogress;

    private void Start()
    {
        //I search all players connected
        this.name2 = new PhotonPlayer[PhotonNetwork.room.PlayerCount];
        // The order of playerList gives each player the slot index used by every RPC in this
        // class.
        this.name2 = PhotonNetwork.playerList;

        //I fill table name with this amount
        this.name = new string[this.name2.Length];

        //when we're master
        if (PhotonNetwork.isMasterClient)
        {
            //we put all portrait of players in list because we want to show them on screen
            for (int y = Connect.m_InstanceMax.maxplayers, p = 0; p < y; p++)
            {
                // All maxplayers portrait slots are shown, not only the occupied ones, so portrait
                // needs at least maxplayers entries.
                this.portrait[p].SetActive(true);
            }

            //I send all pseudo to all players
            //we 1st put all pseudo in the list
            for (int i = 0; i < this.name2.Length; i++)
            {
                // Index i is sent to clients and echoed back through SendOkMaster and SendOkAll,
                // so name, textPseudo, Validate and portrait must line up by slot.
                this.name[i] = this.name2[i].NickName;

                //Set text for all members in the room list
                this.textPseudo[i].text = this.name[i];

                //each player received all pseudo in a list of string
                this.photonView.RPC("SendPlayerAll", PhotonTargets.Others, this.name[i], i);
            }
        }
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    private void Update()
    {
        //test if all player is loaded and can start the game
        if (PhotonNetwork.connectedAndReady && !this.isok)
        {
            // Matching is by pseudo string. Entries stay null on a client until SendPlayerAll
            // fills them, so this check runs again each frame until this client's own entry
            // arrives.
            for (int i = 0; i < this.name.Length; i++)
            {
                //get the player name
                if (this.name[i] == ClickMenuMain.m_InstancePseudo.pseudo)
                {
                    this.isok = true;

                    //on envoi a tous que le joueur numero X envoyer à bien été reçus
                    this.photonView.RPC("SendOkMaster", PhotonTargets.MasterClient, i);
                }
            }
        }

        //we test if we're master client
        if (PhotonNetwork.isMasterClient)
        {
            //we test if every player in the room is loaded
            if (this.nbrprogress == PhotonNetwork.room.PlayerCount && !this.partyLaunch)
            {
                Debug.Log("Iniciando Partida con: " + Connect.m_InstanceMax.maxplayers.ToString() + " Jugadores");

                //if we have all players we can start the game
                this.partyLaunch = true;
                // EndLoad is the timeout path back to the menu. It has to be stopped before the
                // start countdown runs.
                StopCoroutine("EndLoad");
                StartCoroutine("StartGame");
            }
            else if (!this.Startcorou && !this.partyLaunch)
            {
                this.Startcorou = true;
                // Runs only on the master. Unless it is stopped, it shows the error after 1 s and
                // disconnects 10 s later.
                StartCoroutine("EndLoad");
            }
        }
        Debug.Log("Iniciando Partida con: " + Connect.m_InstanceMax.maxplayers.ToString() + " Jugadores");
    }

    /// <summary>
    /// This RPC get all player names
    /// All players
    /// </summary>
    /// <param name="nam">The name to view all players character</param>
    /// <param name="id">Identifier to invisible the view</param>
    [PunRPC]
    public void SendPlayerAll(string nam, int id)
    {
        // id is the master's loop index, so each array here needs at least as many entries as
        // there are players.
        this.portrait[id].SetActive(true);
        this.name[id] = nam;
        this.textPseudo[id].text = nam;
    }

    /// <summary>
    /// This RPC get confirm 
    /// Masterclient only
    /// </summary>
    /// <param name="id">Identifier of the player</param>
    [PunRPC]
    public void SendOkMaster(int id)
    {
        // Each confirming client adds one. The sender's isok flag keeps a client from being
        // counted twice.
        this.nbrprogress++;

        //server envoi a tous le joueur concernés qu'il va charger
        this.photonView.RPC("SendOkAll", PhotonTargets.All, id);
    }

    /// <summary>
    /// This RPC get cofirm 
    /// All player
    /// </summary>
    /// <param name="id">Identifier for the player</param>

    [PunRPC]
    public void SendOkAll(int id)
    {
        // Sent to All, so the master's own Validate image turns on as well.
        this.Validate[id].enabled = true;
    }

    private IEnumerator StartGame()
    {
        while (RoomCountdown > 0)
        {
            yield return new WaitForEndOfFrame();

            RoomCountdown -= Time.deltaTime;

            // A single drop below the minimum marks the launch as failed, even if a player rejoins
            // before the countdown ends.
            if (PhotonNetwork.room.PlayerCount < Connect.MinimunPlayers)
            {
                this.playerDeco = true;
            }
        }

        if (!this.playerDeco)
        {
            StopCoroutine("EndLoad");
            if (PhotonNetwork.isMasterClient)
            {
                this.photonView.RPC("LoadGameSceneAll", PhotonTargets.All);
            }
        }
        else
        {
            StopCoroutine("EndLoad");
            // StartGame runs only on the master, so only the master shows this text. Clients see
            // only the main-scene load.
            this.errorMessage.text = "A player left the game, return to the menu...";

            if (PhotonNetwork.isMasterClient)
            {
                this.photonView.RPC("LoadMainSceneAll", PhotonTargets.All);
            }
        }
    }
    
    [PunRPC]
    public void LoadGameSceneAll()
    {
        //Fondu de salud 
        AutoFade.m_Instance.BeginFade (1);

        StartCoroutine("LoadLevel");
    }
    
    IEnumerator LoadLevel()
    {
        
        string LevelToLoad = string.Empty;

        // The stored int indexes NameScenesLoad, so it must be below that array's length. Without
        // the key, LevelToLoad stays empty.
        if ( PlayerPrefs.HasKey("LevelToLoad") )
        {
            int SceneToLoad = 0;
            SceneToLoad = PlayerPrefs.GetInt("LevelToLoad");
            LevelToLoad = NameScenesLoad[SceneToLoad];
        }
        else
        {
            Debug.Log("Error al cargar escena");
        }
        // The wait gives the fade started in LoadGameSceneAll time to run before the scene
        // changes.
        yield return new WaitForSeconds(1.5f);

        PhotonNetwork.LoadLevel(LevelToLoad);

        StopCoroutine("LoadLevel");
    }
    
    [PunRPC]
    public void LoadMainSceneAll()
    {
        //Fondu de salud 
        AutoFade.m_Instance.BeginFade (1);

        StartCoroutine("LoadMain");
    }

    IEnumerator LoadMain()
    {
        yield return new WaitForSeconds(1.5f);

        //We disconnect all players and load the main scene
        PhotonNetwork.Disconnect();

        Application.LoadLevel("index");

        StopCoroutine("LoadMain");
    }

    /// <summary>
    /// Ends the load.
    /// [Message error that a player has leave the game before player load the game]
    /// </summary>
    /// <returns>The load.</returns>
    private IEnumerator EndLoad()
    {
        //niveau de reamlist =/= niveau de masterclient
        yield return new WaitForSeconds(1f);

        this.errorMessage.text = "A player left the game, return to the menu...";

        // Together with the first wait, confirmations get 11 s in total before the master
        // disconnects and returns to "index".
        yield return new WaitForSeconds(10f);

        //on quitte le serveur photon car il resous un joueur a quitter sans etre connecté
        PhotonNetwork.Disconnect();

        Application.LoadLevel("index");

        StopCoroutine("EndLoad");
    }
}
