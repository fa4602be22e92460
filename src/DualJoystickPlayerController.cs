using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// A simple class that reads the input from a dual joystick setup and uses it to move a player using rigidbody forces.
/// </summary>
public class DualJoystickPlayerController : Photon.MonoBehaviour {
    

    /// <summary>
    /// The object that this class reads input from to drive the player's movement
    /// </summary>
    public LeftJoystick leftJoystick;

    /// <summary>
    /// The object that this class reads input from to give the player a forward direction.
    /// </summary>
    public RightJoystick rightJoystick;

    /// <summary>
    /// The Game Object that will be rotated to give the player a forward direction.
    /// </summary>
    public Transform rotationTarget;

    /// <summary>
    /// The amount of force to apply to the player when moving.
    /// </summary>
    public float moveSpeed = 6.0f;

    /// <summary>
    /// The speed at which the player turns to face a new direction.
    /// </summary>
    public int rotationSpeed = 8;

    // A container used to retrieve the input from the left joystick.
    private Vector3 leftJoystickInput;

    // A container used to retrieve the input from the right joystick.
    private Vector3 rightJoystickInput;

    // A reference to the attached rigidbody.
    private Rigidbody rigidBody;



    private Vector3 realpos;
    private Quaternion realrot;

    public GameObject Camara, Joystick1, Joystick2;
    public bool PuedeModificar;
    private bool LerpoObj;
    private Transform DeadPosition;
    private int MyId;

    public GameObject Flecha;
    private int IDLastPlayer;
    //Poderes


    [Header("Poderes")] //sirve para categorizar
    public int PoderDisponible;
    public Image poderImage;
    public Sprite[] PoderSprites;

    [Header("Misiles")]
    public GetPlayerTrigger ControlMisil;
    public GameObject Bloqueado;
    private bool PuedoCongelarme = true;
    private bool PuedeControlar = true;
    private bool PuedeMisil = true;

    //hit a otros jugadores
    private bool CanHitPlayers = true;
    public int FuerzaGolpe = 10;
    [Header("Golpe a players")]
    public int IntervaloGolpe = 2;
    private bool CanAddPoint = true;

    //Animaciones
    [Header("Animación control")]
    public Animator AnimControl;
    int GetAnimState;

    private bool SolicitarEquipamento = true;
    [Header("Armadura")]
    public LoadEquipment equipamento;
    private int[] MyEquip = new int[1];
    private int MisilIndex;

    [Header("Sonidos")]
    public AudioSource SonidoPatada;
    public Animator CampoFuerza;



    //metodos Photon
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // Stream order is rotation, position, then anim state; the receive branch reads in the
        // same order, so reordering either side breaks deserialization.
        if (stream.isWriting)
        {
            //We own this player: send the others our data
            
            stream.SendNext(this.rotationTarget.rotation);
            stream.SendNext(this.transform.position);
            //inicia codigo animacion
            if (this.photonView.isMine)
            {
                // Walking state is sent as an int: 1 when "Caminar" is set, 0 otherwise.
                if (AnimControl.GetBool("Caminar"))
                {
                    stream.SendNext(1);
                }
                else if (AnimControl.GetBool("Caminar") == false)
                {
                    stream.SendNext(0);
                }
            }
            //finaliza codigo de animacion
        }
        else
        {
            //Network player, receive data
            this.realrot = (Quaternion)stream.ReceiveNext();
            this.realpos = (Vector3)stream.ReceiveNext();
            // Writer sends this int only when photonView.isMine, so the reader assumes the owner
            // always writes three values in this order: rotation, position, anim state.
            GetAnimState = (int)stream.ReceiveNext();
            if (this.photonView.isMine == false)
            {
                // Only remote copies apply the received walk state; the owner drives its own
                // animator from joystick input.
                if (GetAnimState == 0)
                {
                    
                    AnimControl.SetBool("Caminar", false);
                }
                else if (GetAnimState == 1)
                {
                    AnimControl.SetBool("Caminar", true);
                }

            }
            //finaliza codigo de animacion
        }
    }


    /// <summary>
    /// Keeps the rigidbody frozen for two seconds after spawn, then switches remote copies from
    /// snapping to interpolating toward the synced pose.
    /// </summary>
    IEnumerator DesbloquearPlayer()
    {
        yield return new WaitForSeconds(2);
        GetComponent<Rigidbody>().isKinematic = false;
        LerpoObj = true;
    }

	// Use this for initialization
    void Start() {
        // Throws if no object named "DeadPlayerPos" exists, because .transform is read on the Find
        // result.
        DeadPosition = GameObject.Find("DeadPlayerPos").transform;
        StartCoroutine(DesbloquearPlayer());
     
        // Camera, joysticks, arrow and missile trigger are only enabled on the local player's
        // instance, so remote copies never render a second camera or UI.
        if (photonView.isMine)
        {
            Camara.SetActive(true);
            Joystick2.SetActive(true);
            Joystick1.SetActive(true);
            Flecha.SetActive(true);
            ControlMisil.gameObject.SetActive(true);
        }
        //validar rigidbody
        if (transform.GetComponent<Rigidbody>() == null)
        {
            Debug.LogError("A RigidBody component is required on this game object.");
        }
        // otherwise save a reference to it.
        else
        {
            rigidBody = transform.GetComponent<Rigidbody>();
        }

        // visual check to ensure the left joystick is attached.
        if (leftJoystick == null)
        {
            Debug.LogError("The left joystick is not attached.");
        }

        // visual check to ensure the right joystick is attached.
        if (rightJoystick == null)
        {
            Debug.LogError("The right joystick is not attached.");
        }


        // visual check to ensure the target rotation object is set.
        if (rotationTarget == null)
        {
            Debug.LogError("The target rotation game object is not attached.");
        }
        // The power icon is assigned one second later in LeerPoderDisponible, not here.
        StartCoroutine(LeerPoderDisponible());

        if (photonView.isMine)
        {
            // Only the local player hides the waiting screen.
            FindObjectOfType<WaitPlayers>().Ocultarme();
        }


    }

    /// <summary>
    /// Reads the saved power and missile index; the sprite lookup is delayed a second and indexes
    /// PoderSprites with the stored value, so PoderDisponible must be within the array bounds.
    /// </summary>
    IEnumerator LeerPoderDisponible()
    {
        PoderDisponible = PlayerPrefs.GetInt("Power");
        if (PlayerPrefs.HasKey("misiles"))
        {
            MisilIndex = PlayerPrefs.GetInt("misiles");
            // Any negative saved index falls back to 0.
            if(MisilIndex < 0 || MisilIndex == -1)
            {
                MisilIndex = 0;
            }
        }
        else
        {
            MisilIndex = 0;
        }
        yield return new WaitForSeconds(1);
        poderImage.sprite = PoderSprites[PoderDisponible];
    }

	//actualizar parámetros del template
    void Update()
    {
        // Remote copies follow the network pose; before LerpoObj turns on they snap so a newly
        // joined player appears at once.
        if (PuedeModificar && photonView.isMine == false)
        {
            if (LerpoObj)
            {
                //interpolar en vez de asignar directamente
                rotationTarget.rotation = Quaternion.Lerp(rotationTarget.rotation, realrot, Time.deltaTime * 2);
                this.transform.position = Vector3.Lerp(this.transform.position, realpos, Time.deltaTime * 2);
            }
            else
            {
                rotationTarget.rotation = realrot;

                this.transform.position = realpos;

            }
            

        }
        if (Input.GetKeyUp(KeyCode.Space) && photonView.isMine)
        {
            GetComponent<Rigidbody>().AddRelativeForce(Vector3.right * FuerzaGolpe);
        }
    }

    /// <summary>
    /// Respawn after a fall: MyId selects one of four platforms, so MyId must be 1 to 4 or the
    /// array index throws.
    /// </summary>
    public void BuscarPlataforma()
    {
        Transform[] PlataformasPos = new Transform[4];
        PlataformasPos[0] = GameObject.Find("PlayerDead").transform.Find("DeadPlayerCenter1").transform;
        PlataformasPos[1] = GameObject.Find("PlayerDead").transform.Find("DeadPlayerCenter2").transform;
        PlataformasPos[2] = GameObject.Find("PlayerDead").transform.Find("DeadPlayerCenter3").transform;
        PlataformasPos[3] = GameObject.Find("PlayerDead").transform.Find("DeadPlayerCenter4").transform;

        if (photonView.isMine)
        {
            this.gameObject.transform.position = PlataformasPos[MyId - 1].transform.position;
            // Sends IDLastPlayer, the last hitter, so other clients can credit them with a point.
            photonView.RPC("SendPlataforma", PhotonTargets.Others, IDLastPlayer);
        }
       
        LiberarPlayer();

    }

    [PunRPC]
    public void SendPlataforma(int idplayer)
    {
        Transform[] PlataformasPos = new Transform[4];
        PlataformasPos[0] = GameObject.Find("PlayerDead").transform.Find("DeadPlayerCenter1").transform;
        PlataformasPos[1] = GameObject.Find("PlayerDead").transform.Find("DeadPlayerCenter2").transform;
        PlataformasPos[2] = GameObject.Find("PlayerDead").transform.Find("DeadPlayerCenter3").transform;
        PlataformasPos[3] = GameObject.Find("PlayerDead").transform.Find("DeadPlayerCenter4").transform;
        // Runs on remote copies, using the MyId received through PhotonSetMyId.
        this.gameObject.transform.position = PlataformasPos[MyId - 1].transform.position;

        // A point is only given when someone hit this player before the fall; IDLastPlayer is
        // reset to 0 afterwards so one fall scores once.
        if(IDLastPlayer != 0)
        {
            DualJoystickPlayerController[] ObList = FindObjectsOfType<DualJoystickPlayerController>();
            for (int i = 0; i < ObList.Length; i++)
            {
                // Each controller checks whether idplayer matches its own MyId, so only the
                // hitter's instance adds the point.
                ObList[i].AddPointsPhoton(idplayer);
            }
        }

        LiberarPlayer();
        IDLastPlayer = 0;
    }

    public void LiberarPlayer()
    {

        GetComponent<Rigidbody>().isKinematic = false;
    }

    IEnumerator LiberarPlayerGolpe()
    {
        yield return null;
    }

    private bool subirPlataforma;
    public float DistanceHit;

    //actualizar físicas
    void FixedUpdate()
    {
        // DeadPosition marks the height below which the player counts as fallen; the Find is
        // retried until it succeeds.
        if (DeadPosition != null)
        {
            if (this.transform.position.y < DeadPosition.transform.position.y && subirPlataforma == false)
            {
                subirPlataforma = false;

                // The body is made kinematic before teleporting so leftover velocity does not
                // carry over; LiberarPlayer re-enables physics.
                GetComponent<Rigidbody>().isKinematic = true;
                BuscarPlataforma();
            }
        }
        else
        {
            DeadPosition = GameObject.Find("DeadPlayerPos").transform;
        }
        


        // get the input from the joysticks
        leftJoystickInput = leftJoystick.GetInputDirection();
        rightJoystickInput = rightJoystick.GetInputDirection();
        float x = leftJoystickInput.x;
        float z = leftJoystickInput.y;
        float rightx = rightJoystickInput.x;
        float rightz = rightJoystickInput.y;

        // Remote copies keep the walk state their owner sends.
        if (leftJoystickInput == Vector3.zero && photonView.isMine)
        {
            AnimControl.SetBool("Caminar", false);
        }
        if (rightJoystickInput == Vector3.zero)
        {
            
        }
        //si solo left y no right
        if (leftJoystickInput != Vector3.zero && rightJoystickInput == Vector3.zero && PuedeControlar)
        {
            // Scaling each axis by |cos| and |sin| damps diagonals; input (1,1) has angle 45°,
            // giving about (0.71,0.71) before moveSpeed.
            float angle = Mathf.Atan2(z, x);
            x *= Mathf.Abs(Mathf.Cos(angle));
            z *= Mathf.Abs(Mathf.Sin(angle));
            // build a direction vector
            leftJoystickInput = new Vector3(x, 0, z);
            // multiply it by the force speed
            leftJoystickInput *= moveSpeed;
            // create a new position to face towards (it's like an invisible gps marker we are creating)
            Vector3 newPosition = transform.position;
            newPosition.x += x;
            newPosition.z += z;
            // now get a direction vector by subtracting the new position from the current position.
            Vector3 direction = newPosition - transform.position;
            if (direction != Vector3.zero)
            {
                rotationTarget.localRotation = Quaternion.Slerp(
                rotationTarget.localRotation,
                Quaternion.LookRotation(direction),
                rotationSpeed * Time.deltaTime);
            }
            //animacion
            if (AnimControl != null)
            {
                AnimControl.SetBool("Caminar", true);
            }
            rigidBody.AddRelativeForce(leftJoystickInput);
        }
		//si Left es cero y Right no es cero
        if (leftJoystickInput == Vector3.zero && rightJoystickInput != Vector3.zero && PuedeControlar)
        {
            // this is the code that helps to avoid erratic movements when moving your finger diagonally on the joystick
            // you can find explanations about this here
            // http://answers.unity3d.com/questions/22460/moving-a-character-using-2-joysticks-works-correct.html#answer-510754
            float angle = Mathf.Atan2(rightz, rightx);
            rightx *= Mathf.Abs(Mathf.Cos(angle));
            rightz *= Mathf.Abs(Mathf.Sin(angle));
            // as we know both the position of the player and a position near the player (from the joysticks) we can get a direction.
            // create a new position to face towards (it's like an invisible gps marker we are creating)
            Vector3 newPosition = transform.position;
            // assigning the values from the joysticks to the x and z axis of the new position.
            newPosition.x += rightx;
            newPosition.z += rightz;
            // now get a direction vector by subtracting the new position from the current position.
            Vector3 direction = newPosition - transform.position;
            // finally, if the direction is not a zero vector (as it would be if the joysticks were in their resting position)
            // then set the local rotation to a new rotation by taking the current rotation and 
            // slerping it towards a new rotation with a step. This allows the player to turn to face a new direction
            // which is influenced via the joysticks. Important note: we do not modify the rigidbody's rotation directly
            // because we want to allow the physics engine to freely rotate our rigidbody via forces and torques.
            // if you don't do it this way, either the physics calculations start to get weird or you'll have to
            // write a whole bunch of messy code to restrict movement just around the y axis. This works just as well.
            if (direction != Vector3.zero)
            {
                rotationTarget.localRotation = Quaternion.Slerp(
                rotationTarget.localRotation,
                Quaternion.LookRotation(direction) * Quaternion.Euler(0, 45, 0),
                rotationSpeed * Time.deltaTime);
            }
        }

        // if both joysticks have input, then move and turn 
        if (leftJoystickInput != Vector3.zero && rightJoystickInput != Vector3.zero && PuedeControlar)
        {
            // handle the turning
            float angle = Mathf.Atan2(rightz, rightx);
            rightx *= Mathf.Abs(Mathf.Cos(angle));
            rightz *= Mathf.Abs(Mathf.Sin(angle));

            // create a new position to face towards (it's like an invisible gps marker we are creating)
            Vector3 newPosition = transform.position;
            // assigning the values from the joysticks to the x and z axis of the new position.
            newPosition.x += rightx;
            newPosition.z += rightz;
            // now get a direction vector by subtracting the new position from the current position.
            Vector3 direction = newPosition - transform.position;

            if (direction != Vector3.zero)
            {
                rotationTarget.localRotation = Quaternion.Slerp(
                rotationTarget.localRotation,
                Quaternion.LookRotation(direction) * Quaternion.Euler(0, 45, 0),
                rotationSpeed * Time.deltaTime);
            }

            // handle the movement
            angle = Mathf.Atan2(z, x);
            x *= Mathf.Abs(Mathf.Cos(angle));
            z *= Mathf.Abs(Mathf.Sin(angle));
            // build a direction vector
            leftJoystickInput = new Vector3(x, 0, z);
            // multiply it by the force speed
            leftJoystickInput *= moveSpeed;

            if (AnimControl != null)
            {
                AnimControl.SetBool("Caminar", true);
            }
            rigidBody.AddRelativeForce(leftJoystickInput);
        }

        // Armour sync runs from the first FixedUpdate and is cleared in either branch of
        // CargarArmadura, so it is sent once.
        if (SolicitarEquipamento)
        {
            CargarArmadura();
        }

    }

    GameObject[] Players;
    GameObject NearPlayer;
    bool NearPlayerHit;

    /// <summary>
    /// Pushes the last other player within DistanceHit found in the tagged list, if any; this
    /// object is skipped.
    /// </summary>
    public void GolpearPersonaje()
    {
        if (CanHitPlayers)
        {
            Players = GameObject.FindGameObjectsWithTag("Player");
            NearPlayerHit = false;
            //comparar distancia entre personajes
            for (int i = 0; i < Players.Length; i++)
            {
                float distancia = Vector3.Distance(this.transform.position, Players[i].transform.position);
                if (distancia < DistanceHit && Players[i] != this.gameObject)
                {
                    NearPlayer = Players[i].gameObject;
                    NearPlayerHit = true;
                }
            }
            //golpear
            if (NearPlayerHit)
            {
                Vector3 dir = NearPlayer.transform.position - this.transform.position;
                // The receiver's EnviarGolpe broadcasts the push; the hitter waits IntervaloGolpe
                // before it can hit again.
                NearPlayer.GetComponent<DualJoystickPlayerController>().EnviarGolpe(dir,MyId);
                StartCoroutine(DarPatada());
                StartCoroutine(DelayHit());
            }
        }
    }

    IEnumerator DarPatada()
    {
        SonidoPatada.Play();
        if (this.photonView.isMine)
        {
            // Only the owner relays the kick effect, so remote playback of DarPatada does not send
            // it back out.
            this.photonView.RPC("DarPatadaPhoton", PhotonTargets.Others);
        }
        
        CampoFuerza.SetTrigger("iniciar");
        AnimControl.SetBool("Jump", true);
        yield return new WaitForSeconds(1);
        AnimControl.SetBool("Jump", false);
    }

    [PunRPC]
    public void DarPatadaPhoton()
    {
        StartCoroutine(DarPatada());
    }

    public void VerificarEstadoCaminar(int Caminando)
    {
        if (Caminando == 0)
        {

            AnimControl.SetBool("Caminar", true);
        }
        else
        {

            AnimControl.SetBool("Caminar", false);
        }
    }

    /// <summary>
    /// Records the hitter so a following fall credits idPlayer.
    /// </summary>
    public void EnviarGolpe(Vector3 direccion,int idPlayer)
    {
        photonView.RPC("EnviarGolpePhoton", PhotonTargets.All, direccion,idPlayer);
        
        IDLastPlayer = idPlayer;
    }

    [PunRPC]
    public void EnviarGolpePhoton(Vector3 direccion, int idPlayer)
    {
        IDLastPlayer = idPlayer;
            // Only the owning client applies force; its synced position then updates the others.
            // Force is 2 × FuerzaGolpe times the unnormalized direction, so farther targets are
            // pushed harder.
            if (photonView.isMine)
        {
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Rigidbody>().AddForce(direccion * (FuerzaGolpe * 2));
        }
    }

    IEnumerator DelayHit()
    {
        CanHitPlayers = false;
        yield return new WaitForSeconds(IntervaloGolpe);
        CanHitPlayers = true;
    }


    public int GetMyId()
    {
        return MyId;
    }
    /// <summary>
    /// Sets the id locally and tells the other copies of this player; PhotonSetMyId ignores the
    /// owner's own copy.
    /// </summary>
    public void SetMyId(int state)
    {
        MyId = state;
        photonView.RPC("PhotonSetMyId", PhotonTargets.Others, MyId);
    }
    [PunRPC]
    public void PhotonSetMyId(int state)
    {
        if (this.photonView.isMine == false)
        {
            MyId = state;
        }
    }

    /// <summary>
    /// Scores at most one point per second per player, guarding against duplicate calls from
    /// several clients.
    /// </summary>
    IEnumerator AddPointsFromFall(int idpos)
    {
        if (CanAddPoint)
        {
            CanAddPoint = false;
            FindObjectOfType<GameControllTime>().ControlPuntaje(idpos);
            yield return new WaitForSeconds(1);
            CanAddPoint = true;
        }
    }

    public void AddPointsPhoton(int IDpos)
    {
        if(MyId == IDpos)
        {
            StartCoroutine(AddPointsFromFall(IDpos));
        }
        
    }

    /// <summary>
    /// Attack type 0 freezes; other types do nothing here.
    /// </summary>
    public void SetTipodeAtaque(int tipo)
    {
        if(tipo == 0 && PuedoCongelarme)
        {
            CongelarPlayer();
        }
    }


    /// <summary>
    /// A ten-second cooldown shared by missiles and drones.
    /// </summary>
    IEnumerator BloquearMisil()
    {
        PuedeMisil = false;
        yield return new WaitForSeconds(10);
        PuedeMisil = true;
    }

	//lanza el misil llamando a DesplegarMisilWait
    public void DesplegarMisil()
    {
        StartCoroutine(DesplegarMisilWait());
    }

    IEnumerator DesplegarMisilWait()
    {
        
        GameObject playerToShoot = ControlMisil.GetActualPlayer();
        
        // The target comes from the local missile trigger, which is only enabled on the owner's
        // instance; the other copies fire at the sent id through DesplegarMisilView.
        if (playerToShoot != null && PuedeMisil)
        {
            GameObject misil = Instantiate(Resources.Load("Bomb/Misil"), this.transform.position, Quaternion.identity) as GameObject;
            misil.GetComponent<MisilLinear>().SetDestination(playerToShoot, 0,MisilIndex);
            //check position
            int idplayer = playerToShoot.GetComponent<DualJoystickPlayerController>().GetMyId();
            if (photonView.isMine)
            {
                // Remote copies are told at whom to fire; only the owner starts the cooldown.
                photonView.RPC("EjecutarPoderOnline", PhotonTargets.Others, 1, idplayer);
                StartCoroutine(BloquearMisil());
            }
            
        }
        yield return null;
    }


    /// <summary>
    /// Falls back to index 0 when no controller has id idp.
    /// </summary>
    public void DesplegarMisilView(int idp)
    {
        DualJoystickPlayerController[] ObList = FindObjectsOfType<DualJoystickPlayerController>();
        int pos = 0;
        for(int i = 0; i < ObList.Length; i++)
        {
            if(idp == ObList[i].GetMyId())
            {
                pos = i;
                break;
            }
        }
        GameObject misil = Instantiate(Resources.Load("Bomb/Misil"), this.transform.position, Quaternion.identity) as GameObject;
        misil.GetComponent<MisilLinear>().SetDestination(ObList[pos].gameObject, 0 , MisilIndex);
    }

    public void EjectuarPoder()
    {
        // PoderDisponible 0 calls the drone and 1 the missile; other values do nothing.
        if(PoderDisponible == 0)
        {
            EjecutarDrone();
        }
        else if(PoderDisponible == 1)
        {
            DesplegarMisil();
        }
    }

    [PunRPC]
    public void EjecutarPoderOnline(int pos, int idp)
    {
        if(pos == 1)
        {
            DesplegarMisilView(idp);
        }
    }

    public void EjecutarDrone()
    {
        GameObject playerToShoot = ControlMisil.GetActualPlayer();
        if (playerToShoot != null && PuedeMisil)
        {
            int idplayer = playerToShoot.GetComponent<DualJoystickPlayerController>().GetMyId();
            StartCoroutine(BloquearMisil());
            FindObjectOfType<DroneControl>().SolicitarAtaque(idplayer);
        }
        
        
    }

	//photonview que llama a photoncongelarplayer
    public void CongelarPlayer()
    {
        photonView.RPC("PhotonCongelarPlayer", PhotonTargets.All);
    }

    [PunRPC]
    public void PhotonCongelarPlayer()
    {
        if (photonView.isMine)
        {
            StartCoroutine(BloquearMomentaneamente());
        }
    }

    [PunRPC]
    public void DesCongelarPlayer(bool state)
    {
        Bloqueado.SetActive(state);
    }

    /// <summary>
    /// Freezes control for five seconds and shows the lock on every client; the RPC is sent to All,
    /// so the local SetActive repeats it.
    /// </summary>
    IEnumerator BloquearMomentaneamente()
    {
        PuedeControlar = false;
        photonView.RPC("DesCongelarPlayer", PhotonTargets.All, true);
        Bloqueado.SetActive(true);
        yield return new WaitForSeconds(5);
        PuedeControlar = true;
        photonView.RPC("DesCongelarPlayer", PhotonTargets.All, false);
        Bloqueado.SetActive(false);
    }


    public void CargarArmadura()
    {
        // If equipment is not loaded yet, the owner is asked to send it through
        // EquiparObjetosUpdate; this also runs on remote copies.
        if (equipamento.Equipado && this.photonView.isMine)
        {
            SolicitarEquipamento = false;
            string data = equipamento.GetArrayArmor();
            photonView.RPC("EquiparObjetosView", PhotonTargets.All, data);
        }
        else
        {
            SolicitarEquipamento = false;
            this.photonView.RPC("EquiparObjetosUpdate", PhotonTargets.All);
        }
    }
    [PunRPC]
    public void EquiparObjetosView(string objetos)
    {
        // The owner already wears its armour; only remote copies apply the string.
        if (this.photonView.isMine == false)
        {
            
            equipamento.EquiparView(objetos);
        }

    }
    [PunRPC]
    public void EquiparObjetosUpdate()
    {
        if (this.photonView.isMine)
        {
            string data = equipamento.GetArrayArmor();
            photonView.RPC("EquiparObjetosView", PhotonTargets.All, data);
        }
    }


}
