/*
 * Runs matchmaking on Photon. A mode button or the join button sets flags, and Update connects
 * once. OnConnectedToMaster then joins a random room of the chosen mode, joins a named room, or
 * creates a private room when no listed room has that name. A failed random join creates a new
 * room. On joining, it makes holder objects for max players and mode and spawns the network
 * player. It records those holders and the menu's pseudo and level objects so that cancelling can
 * destroy them. While running, the master re-sends the mode to the other clients about once a
 * second, and each receiver applies only the first value.
 */
using Photon;
using UnityEngine;
using System.Collections;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using System;

using UnityEngine.Networking;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Connect :Photon.MonoBehaviour
{

    public static MaxPlayers m_InstanceMax;

    public static ModParty m_InstanceMod; //El singleton de la habilitacion og el modo de juego..

    public string ModPrivateName = string.Empty;
    public GameObject Room;

    /// <summary>
    /// Joined with the scene build index into the game version string, for example "1.3", so only
    /// clients with the same string are matched together.
    /// </summary>
    private byte Version = 1;

    [HideInInspector]

    public bool connect = false;

    [HideInInspector]
    public int ModParty;

    public bool PrivateMod = false;

    public GameObject MenuInicio;

    private bool Roomcreate = true;

    private bool Actualizar = true;

    public int PlayerMax = 4;

    public GameObject CanvasLoading;

    public bool ConnectInUpdate = true;

    public GameObject BackButton;

    [Header("Private Party")]
    public InputField TextoPrivateParty;
    private bool Unirse = false;

    public GameObject BotonIniciar;

    public GameObject Cargando;

    private int TypeLevelSend;

    public SeleccionMundo selecionarMundo;

    private int totalPlayers;

    [Header("Desconectarse de la partida")]
    public GameObject InRoomObj;
    public GameObject BotonToStart;
    public GameObject BotonCancelar;

    private bool Actualizado;

    public virtual void Start()
    {
        Actualizar = true;
        PhotonNetwork.autoJoinLobby = false;

        // Resets the stored power choice to 0 on every start.
        SeleccionarPoder(0);
    }


    public virtual void Update()
    {
        if (ConnectInUpdate) { 
        if (connect)
        {
            if (!PhotonNetwork.connected)
            {
                Debug.Log("Update() was called by Unity. Scene is loaded. Let's connect to the Photon Master Server. Calling: PhotonNetwork.ConnectUsingSettings();");
                CanvasLoading.SetActive(true);
                BackButton.SetActive(false);
                // Cleared before connecting so the connection is attempted once, not every frame.
                ConnectInUpdate = false;
                PhotonNetwork.ConnectUsingSettings(Version+"."+SceneManagerHelper.ActiveSceneBuildIndex);
                    
                }
                
            }

        }
    }
    private void FixedUpdate()
    {
        // EnviarNivel clears Actualizar until its one-second wait ends, so at most one coroutine
        // runs at a time.
        if (Actualizar)
        {
            StartCoroutine(EnviarNivel());
        }
    }

    public virtual void OnConnectedToMaster()
    {
        UnityEngine.Debug.Log("Modo de juego : " + ModParty);
        if (!PrivateMod && !Unirse)
        {
            
                Hashtable propiedades = new Hashtable();
                // The mode is stored as a string. A random join only matches rooms whose
                // lobby-visible Type equals it, and 0 as the max-player filter accepts any size.
                propiedades.Add(RoomProperty.Type, ModParty.ToString());
                
                    PhotonNetwork.JoinRandomRoom(propiedades, 0);
            
        }
        else if (Unirse)
        {
            try
            {
                PhotonNetwork.JoinRoom(ModPrivateName);
                BotonIniciar.SetActive(false);
                
                Cargando.SetActive(true);
            }
            catch (Exception)
            {

                Debug.Log("Room Doesnt Exist");
            }
        }
        else
        {

            bool crearPartida = true;
            RoomInfo[] _roomInfo = PhotonNetwork.GetRoomList();
            // If a room with the same name is already listed, nothing is created or joined.
            for (var i = 0; i < _roomInfo.Length; i++)
            {
                if (_roomInfo[i].Name == ModPrivateName)
                {
                    Debug.Log("Este partida existe !");
                    crearPartida = false;
                    break;
                }
            }
            if (crearPartida)
            {
                Debug.Log("Creando partida privada");
                CreatePrivateGame();
            }

        }
    }

    public virtual void OnPhotonRandomJoinFailed()
    {
        Debug.Log("Aucune party, on en crée une.");
        // Builds the same options as CreatePrivateGame but gives the room a unique name. Guid
        // format "N" gives 32 hex digits with no hyphens.
        RoomOptions _options = new RoomOptions();
        _options.maxPlayers = (byte)PlayerMax;
        _options.customRoomProperties = new Hashtable();
        _options.customRoomProperties.Add(RoomProperty.Map, "Test");
        _options.customRoomProperties.Add(RoomProperty.Type, ModParty.ToString());
        // Makes Map and Type visible in the lobby, which the Type filter of a random join needs.
        _options.customRoomPropertiesForLobby = new string[] { RoomProperty.Map, RoomProperty.Type };
        if (!PrivateMod)
        {
            PhotonNetwork.CreateRoom("TestMap@" + Guid.NewGuid().ToString("N"), _options, null);
        }
        Roomcreate = true;
    }

    // We have two options here: we either joined (by title, list or random) or created a room.
    public void OnJoinedRoom()
    {
        

        Debug.Log("In Room");
        Room.SetActive(true);
        Room.GetComponent<ManageListMembers>().PlayerMax = PlayerMax;
        CanvasLoading.SetActive(false);
        // Requires ClickMenuMain.ShowMenuParty to have run first, because m_InstancePseudo is null
        // before then.
        PhotonNetwork.playerName = ClickMenuMain.m_InstancePseudo.pseudo;

        m_InstanceMax = new GameObject("maxplayers").AddComponent<MaxPlayers>();
        // Slots 0 to 3 of DestroyObjects are filled here for desconectarPhoton to destroy.
        DestroyObjects[0] = m_InstanceMax.gameObject;

        m_InstanceMod = new GameObject("modparty").AddComponent<ModParty>();
        DestroyObjects[1] = m_InstanceMod.gameObject;
        m_InstanceMax.maxplayers = PlayerMax;
        DestroyObjects[2] = ClickMenuMain.m_InstancePseudo.gameObject;
        m_InstanceMod.modparty = ModParty;
        DestroyObjects[3] = ClickMenuMain.m_InstanceLevel.gameObject;

        // PhotonNetwork.Instantiate loads the "PlayerID" prefab by name and creates it on all
        // clients in the room.
        GameObject m_Player = PhotonNetwork.Instantiate("PlayerID", new Vector3(0, 0, 0), Quaternion.identity, 0);
        m_Player.name = "PlayerID";
        // The cancel button appears only three seconds after joining.
        StartCoroutine(habilitarSalida());
       
    }

    public void RegresarAlMenu()
    {
    }

    public void SetTypeLevel(int state)
    {
        PlayerPrefs.SetInt("LevelToLoad", state);
        TypeLevelSend = state;
    }

    [PunRPC]
    public void SendLevelToLoad(int typeLevel)
    {
        // Actualizado is never cleared, so only the first level a client receives is applied.
        if (!Actualizado)
        {
            PlayerPrefs.SetInt("LevelToLoad", typeLevel);
            SetTypeLevel(typeLevel);
            TypeLevelSend = typeLevel;
            selecionarMundo.ChangeDirectWorld(typeLevel);
            Actualizado = true;
        }
    }

    public void SeleccionarPoder(int power)
    {
        PlayerPrefs.SetInt("Power",power);
        PlayerPrefs.Save();
    }

    public void PrivateParty(bool state)
    {
        
        if (state)
        {
            ModPrivateName=TextoPrivateParty.text;
            PrivateMod = true;
            FindRoom();
            
        } else
        {
            Unirse = false;
            PrivateMod = false;
        }

    }

    public void FindRoom()
    {
    }

    /// <summary>
    /// Takes effect on the next Update. Setting Unirse makes OnConnectedToMaster join
    /// ModPrivateName instead of searching or creating.
    /// </summary>
    public void UnirseAPartida()
    {
        ConnectInUpdate = true;
        connect = true;
        ModPrivateName = TextoPrivateParty.text;
        ModParty = 0;
        PrivateMod = true;
        Unirse = true;
    }

    private void CreatePrivateGame()
    {
        Debug.Log("Crendo una partida privada");
        RoomOptions _options = new RoomOptions();
        _options.maxPlayers = (byte)PlayerMax;
        _options.customRoomProperties = new Hashtable();
        _options.customRoomProperties.Add(RoomProperty.Map,"Test");
        _options.customRoomProperties.Add(RoomProperty.Type, ModParty.ToString());
        _options.customRoomPropertiesForLobby = new string[] { RoomProperty.Map, RoomProperty.Type };
        PhotonNetwork.CreateRoom(ModPrivateName, _options, null);
        Roomcreate = true;
    }

    public void UpdateRoomToPlay()
    {
        // Only the master sends, and only to others; EnviarNivel repeats this roughly every
        // second.
        if (PhotonNetwork.isMasterClient)
        {
            PhotonView v = GetComponent<PhotonView>();
            v.RPC("SendLevelToLoad", PhotonTargets.Others, ModParty);
        }
    }
    private IEnumerator EnviarNivel()
    {
        Actualizar = false;
        UpdateRoomToPlay();
        yield return new WaitForSeconds(1f);
        Actualizar = true; 
    }

    public void CancelarConexion()
    {
        StartCoroutine(desconectarPhoton());
    }


    private IEnumerator desconectarPhoton(){
        PhotonNetwork.Disconnect();
        InRoomObj.SetActive(false);
        BotonToStart.SetActive(true);
        // Waits one frame after disconnecting before destroying the holder objects and loading the
        // "index" scene.
        yield return null;
        Destroy(DestroyObjects[0]);
        Destroy(DestroyObjects[1]);
        Destroy(DestroyObjects[2]);
        Destroy(DestroyObjects[3]);
        SceneManager.LoadSceneAsync("index");
    }

    private IEnumerator habilitarSalida()
    {
        yield return new WaitForSeconds(3f);
         BotonCancelar.SetActive(true);
    }
    //SE DESTROYEN A CAUSA DEL REGRESARSE A LA ESCENA DE LOGUEO Y LOS SINGLETON SE QUEDAN EN VIDA CON EL OBJ VACIO
    private GameObject[] DestroyObjects = new GameObject[4];
    public static int MinimunPlayers = 2;
}
