/*
 * Keeps a position id for one networked player on an object that survives scene loads, and spawns
 * that player's scene-specific prefab once the game scene is reached. The id travels as the
 * UpdateIdPlayer RPC: UpdateID sends it through the server to every client, and ResendID lets the
 * owner broadcast it again. Each frame, Update checks for at least two players, a non-zero id and
 * one of four scene names, then calls the matching spawn method. Each spawn method acts only on
 * the owner's copy: it saves the id, moves to the spawn point named after the id,
 * network-instantiates the prefab and passes the id to the controller and the timer canvas.
 */
using UnityEngine;

public class PlayerIdPos : Photon.MonoBehaviour
{

    public int IDpos;
    /// <summary>
    /// Set when a spawn has run; this class never clears it, so the Update checks trigger a spawn
    /// at most once in this object's life.
    /// </summary>
    bool instanciado;

    // Use this for initialization
    void Start()
    {

        // The object outlives scene loads, so an IDpos received earlier is still set when a game
        // scene opens.
        DontDestroyOnLoad(this.gameObject);
        if (this.photonView.isMine)
        {
        }
        else
        {

        }
    }

    // Update is called once per frame
    void Update()
    {
        // All four branches need two or more players, a non-zero IDpos and the flag still clear;
        // only the scene name differs. Example: with two players in "Planet" and IDpos 2, the
        // second branch runs once.
        if (PhotonNetwork.playerList.Length >= 2 && !instanciado && SceneManagerHelper.ActiveSceneName == "JetPack" && IDpos != 0)
        {
            // The flag is set before the spawn call, so later frames skip every branch.
            instanciado = true;
            InstanciarPlayersJetPack();
        }
        else if (PhotonNetwork.playerList.Length >= 2 && !instanciado && SceneManagerHelper.ActiveSceneName == "Planet" && IDpos != 0)
        {
            instanciado = true;
            InstanciarPlayersPlanet();
        }
        else if (PhotonNetwork.playerList.Length >= 2 && !instanciado && SceneManagerHelper.ActiveSceneName == "Slide" && IDpos != 0)
        {
            instanciado = true;
            InstanciarPlayersSlide();
        }
        else if (PhotonNetwork.playerList.Length >= 2 && !instanciado && SceneManagerHelper.ActiveSceneName == "Bomb" && IDpos != 0)
        {
            instanciado = true;
            InstanciarPlayersBomb();
        }


    }

    /// <summary>
    /// RPC target; runs on each client's copy of this view, so every copy ends up holding the same
    /// id.
    /// </summary>
    [PunRPC]
    public void UpdateIdPlayer(int id)
    {
        IDpos = id;
        if (this.photonView.isMine)
        {

        }
    }
    [PunRPC]
    public void ResendID()
    {
        // A non-owner copy, or an id still at zero, sends nothing.
        if (this.photonView.isMine && IDpos!=0)
        {
            UpdateID(IDpos);
        }
    }

    public void UpdateID(int id)
    {
        // AllViaServer also delivers the call back to the sender, so the owner's own IDpos is set
        // through this same RPC.
        this.photonView.RPC("UpdateIdPlayer", PhotonTargets.AllViaServer, id);
    }

    //JetPack
    public void InstanciarPlayersJetPack()
    {

        if (this.photonView.isMine == true)
        {
            // Stored under "MiID" so it can be read back locally later.
            PlayerPrefs.SetInt("MiID", IDpos);
            GameObject SpawnPos = GameObject.Find("Players").gameObject;

            // Spawn points are children of the "Players" object named by the id, e.g. id 3 uses
            // the child named "3".
            this.transform.position = SpawnPos.transform.Find(IDpos.ToString()).gameObject.transform.position;
            // Uses the spawn point's localRotation, not its world rotation.
            this.transform.rotation = SpawnPos.transform.Find(IDpos.ToString()).gameObject.transform.localRotation;


            // The prefab is created at this object's new pose, and this client owns the new
            // instance.
            GameObject Player = PhotonNetwork.Instantiate("Players/PlayerContenedorJetPack", this.transform.position, this.transform.rotation, 0);
            GameObject.Find("PivotCamera").GetComponent<CamPos>().SetJetPackCam(IDpos);
            GameObject.Find("CanvasTiempo").GetComponent<GameControllTime>().SetMyIdControl(IDpos);
            Player.GetComponent<JetPackMovement>().SetMyID(IDpos);
            GameObject.Find("CanvasTiempo").GetComponent<GameControllTime>().SetMyIdControl(IDpos);
        }
    }

    //Planet

    public void InstanciarPlayersPlanet()
    {

        if (this.photonView.isMine == true)
        {
            PlayerPrefs.SetInt("MiID", IDpos);
            GameObject SpawnPos = GameObject.Find("Players").gameObject;

            this.transform.position = SpawnPos.transform.Find(IDpos.ToString()).gameObject.transform.position;
            this.transform.rotation = SpawnPos.transform.Find(IDpos.ToString()).gameObject.transform.localRotation;


            GameObject Player = PhotonNetwork.Instantiate("Players/PlayerContenedorPlanet", this.transform.position, this.transform.rotation, 0);
            // The id goes to the PlanetControl on the root of the spawned prefab.
            Player.GetComponent<PlanetControl>().SetMyId(IDpos);
           GameObject.Find("CanvasTiempo").GetComponent<GameControllTime>().SetMyIdControl(IDpos);
        }
    }

    public void InstanciarPlayersSlide()
    {

        if (this.photonView.isMine == true)
        {
            PlayerPrefs.SetInt("MiID", IDpos);
            GameObject SpawnPos = GameObject.Find("Players").gameObject;

            this.transform.position = SpawnPos.transform.Find(IDpos.ToString()).gameObject.transform.position;
            this.transform.rotation = SpawnPos.transform.Find(IDpos.ToString()).gameObject.transform.localRotation;

            GameObject Contenedor = PhotonNetwork.Instantiate("Players/PlayerContenedorSlide", this.transform.position, this.transform.localRotation, 0);

            // Parenting the container to the spawn point makes it follow that point's transform.
            Contenedor.transform.SetParent(SpawnPos.transform.Find(IDpos.ToString()).transform);

            // The controller is looked up among the container's children.
            Contenedor.GetComponentInChildren<DualJoystickPlayerController>().SetMyId(IDpos);
            GameObject.Find("CanvasTiempo").GetComponent<GameControllTime>().SetMyIdControl(IDpos);

        }
    }

    public void InstanciarPlayersBomb()
    {

        if (this.photonView.isMine == true)
        {
            PlayerPrefs.SetInt("MiID", IDpos);
            GameObject SpawnPos = GameObject.Find("Players").gameObject;

            this.transform.position = SpawnPos.transform.Find(IDpos.ToString()).gameObject.transform.position;
            this.transform.rotation = SpawnPos.transform.Find(IDpos.ToString()).gameObject.transform.localRotation;


            // The prefab ignores the spawn point: each owner spawns it at (5,0,9) turned 90
            // degrees about Y, although this object was still moved above.
            Vector3 SpawnPosBomb = new Vector3(5,0,9);
            Quaternion Rotacion = Quaternion.Euler(0,90,0);
            GameObject Contenedor = PhotonNetwork.Instantiate("Players/PlayerContenedorBomb", SpawnPosBomb, Rotacion, 0);
            Contenedor.GetComponentInChildren<DualJoystickPlayerControllerBomb>().SetMyId(IDpos);
            GameObject.Find("CanvasTiempo").GetComponent<GameControllTime>().SetMyIdControl(IDpos);

        }
    }
}
