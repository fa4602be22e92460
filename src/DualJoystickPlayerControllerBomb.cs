/*
 * Drives one player in a networked tile-hopping bomb game over Photon. On every copy, joystick
 * input is read and four direction rays are cast. Hops are clamped to a grid of 0 to 7 on each
 * axis. Remote copies follow the rotation and position streamed by OnPhotonSerializeView.
 * DelayMove runs one turn: it checks tile parity for diagonal hops, adds a throttled point, hops
 * toward the pending direction, then casts a ray down to either damage the tile or start a fall
 * and respawn. Powers, freezes, speed boosts, scoring and equipment go through RPCs, and
 * photonView.isMine picks which copy acts. Flags such as CantMove, PuedeControlar and PuedeMisil
 * gate these actions, and timed coroutines reset them.
 */
using UnityEngine;
using System.Collections;
using CnControls;
using Photon;
using UnityEngine.UI;

/// <summary>
/// Player controller compatible with the Dual Touch Control script.
/// </summary>
public class DualJoystickPlayerControllerBomb : Photon.MonoBehaviour
{
	public LeftJoystick leftJoystick;
	public RightJoystick rightJoystick;
	public Transform rotationTarget;
    public Animator animator;
    private Vector3 leftJoystickInput, rightJoystickInput;
    private Rigidbody rigidBody;

    //Control de red
    private Vector3 realpos=Vector3.zero;
	/// <summary>
	/// Last rotation and position received from the owner; Update moves remote copies toward them.
	/// </summary>
	private Quaternion realrot;

    public GameObject Camara;
    public GameObject Joystick1;
    public GameObject Joystick2;

    /// <summary>
    /// Remote copies apply received state only while this is true; LerpoObj picks smoothing over
    /// snapping, and its false default snaps.
    /// </summary>
    public bool PuedeModificar;
    private bool LerpoObj=false;
    private Transform DeadPosition;
    /// <summary>
    /// Four transforms: their forward axes are raycast each FixedUpdate, and RotarPlayer copies
    /// their rotations.
    /// </summary>
    public Transform[] PosRotaciones;
    /// <summary>
    /// One flag per direction index, false while a collider lies closer than 1 unit that way;
    /// JumpTo refuses closed directions.
    /// </summary>
    public bool[] PuedeDirecciones;
    public float moveSpeed = 6f;
    public int rotationSpeed = 8;
    private bool puedeMover=true;

    /// <summary>
    /// Target grid cell: x maps to local x and y to local z in lerpPlayer. SetMyId seeds it and
    /// JumpTo clamps it.
    /// </summary>
    Vector2 ActualPos=new Vector2(0,0);
    public int RestPlayerTime=5;

    /// <summary>
    /// Set by VerificarBaldosa from the parity of ActualPos.
    /// </summary>
    bool diagonal = true;

    /// <summary>
    /// Cleared for 5 s by BloquearMomentaneamente; JumpTo does nothing while it is false.
    /// </summary>
    bool PuedeControlar = true;

    /// <summary>
    /// Both cleared together for 10 s by BloquearMisil; the drone path checks PuedeMisil as well.
    /// </summary>
    bool PuedeMisil = true;
    bool PuedeDrone = true;

    bool SolicitarEquipamento = true;

    int[] MyEquip = new int[1];

    //Bomba
    [Header("BombPos")]
    public Transform BombThrowPos;

    public Transform StaticJoystick;

    public Transform MovementJoystick;

    public float direct = 65;

    /// <summary>
    /// True while falling and respawning, and for 3 s after a missile hit; it blocks hops and
    /// points.
    /// </summary>
    bool CantMove = false;

    /// <summary>
    /// Floor found under the player when it fell; RestorePlayer restores it at the end of the
    /// respawn.
    /// </summary>
    GameObject LastFloor;

    //Destruidor de tiles
    bool CanDestroy = false;

    //Golpe a players
    [Header("Golpe a players")]

    public int IntervaloGolpe = 2;

    private bool CanHitPlayers = true;

    public int FuerzaGolpe = 10;

    //Puntaje

    [Header("puntaje")]

    public int ActualPuntaje = 0;

    public Text PuntosTextTemp;

    public GameObject ActivadorPuntaje;

    public GameObject Bloqueado;

    /// <summary>
    /// One-based id: it names the spawn object under "Players", and FloorControl.AddDamage receives
    /// MyId-1.
    /// </summary>
    private int MyId;

    [Header("Poderes")]
    public int PoderDisponible;
    public Image poderImage;
    public Sprite[] PoderSprites;

    public GameObject Flecha;

    public GetPlayerTrigger ControlMisil;

    public Animator AnimControl;

    /// <summary>
    /// Read from PlayerPrefs "misiles" (0 when absent) and passed to every missile this copy
    /// spawns.
    /// </summary>
    private int MisilIndex;

    [Header("Armadura")]

    public LoadEquipment equipamento;

    //Control de movimiento

    public float DistanceHit = 7;

    GameObject[] Players;
    GameObject NearPlayer;

    bool NearPlayerHit = false;


    /// <summary>
    /// 100 means no pending direction; Direccion sets an index and releasing the joystick restores
    /// 100.
    /// </summary>
    private int movingTo = 100;

    public string[] direcciones;
    public int[] Rotaciones;

    /// <summary>
    /// Grid offset per direction index, added to ActualPos on each hop.
    /// </summary>
    public Vector2[] vectoreMove;

    /// <summary>
    /// Raised by JumpTo; lerpPlayer exits its loop when it sees it set.
    /// </summary>
    bool parar = false;

    public GameObject PlayerRotation;

    public bool AddPointsToPlayer;

    /// <summary>
    /// Throttle flag: AddPoint clears it for 0.8 s.
    /// </summary>
    private bool canAddPoint = true;

    //END control de movimiento

    /// <summary>
    /// Sincroniza al cliente

    /// </summary>
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		// Written rotation then position; the reading branch must take them in this same order.
		if (stream.isWriting)
		{
                      
			stream.SendNext(rotationTarget.rotation);
            stream.SendNext(this.transform.position);
		}
		else
		{
			realrot = (Quaternion)stream.ReceiveNext();
            realpos = (Vector3)stream.ReceiveNext();
            
        }
	}

	// Use this for initialization
	void Start()
	{
        // All directions start open until the first FixedUpdate raycasts close some.
        PuedeDirecciones = new bool[4];
        PuedeDirecciones[0] = true;
        PuedeDirecciones[1] = true;
        PuedeDirecciones[2] = true;
        PuedeDirecciones[3] = true;
        // Only the owning client enables its camera, joysticks, arrow, score activator and missile
        // targeting, and loads equipment.
        if (photonView.isMine)
        {
            Camara.SetActive(true);
            Joystick2.SetActive(true);
            Joystick1.SetActive(true);
            Flecha.SetActive(true);
            ActivadorPuntaje.SetActive(true);
            ControlMisil.gameObject.SetActive(true);
            equipamento.Init();
        }
        // Every copy takes its camera pose from "Players/1/cam", whatever its id.
        Camara.transform.rotation = GameObject.Find("Players").transform.Find("1").Find("cam").transform.rotation;
        Camara.transform.position = GameObject.Find("Players").transform.Find("1").Find("cam").transform.position;

       

        // A missing Rigidbody is only logged and Start carries on; later code fetches the
        // component directly.
        if (this.gameObject.GetComponent<Rigidbody>() == null)
		{
			Debug.LogError("A RigidBody component is required on this game object.");
		}
		else
		{
			rigidBody = this.gameObject.GetComponent<Rigidbody>();
		}

        if (this.leftJoystick == null)
		{
			Debug.LogError("The left joystick is not attached.");
		}

		if (this.rightJoystick == null)
		{
			Debug.LogError("The right joystick is not attached.");
		}

		if (this.rotationTarget == null)
		{
			Debug.LogError("The target rotation game object is not attached.");
		}

        StartCoroutine(LeerPoderDisponible());
        FindObjectOfType<WaitPlayers>().Ocultarme();

    }
    IEnumerator LeerPoderDisponible()
    {
        // GetInt returns 0 when "Power" is absent, which selects the missile power.
        PoderDisponible = PlayerPrefs.GetInt("Power");
        if (PlayerPrefs.HasKey("misiles"))
        {
            MisilIndex = PlayerPrefs.GetInt("misiles");
        }
        else
        {
            MisilIndex = 0;
        }
        // The sprite is set one second later; PoderDisponible must be a valid index into
        // PoderSprites.
        yield return new WaitForSeconds(1);

        poderImage.sprite = PoderSprites[PoderDisponible];

    }

    // Update is called once per frame
    void Update()
    {
        if (!photonView.isMine&&PuedeModificar)
        {
            if (LerpoObj)
            {
                // With t = deltaTime*5, at 60 fps t is about 0.083, closing roughly 8% of the gap
                // each frame.
                rotationTarget.rotation = Quaternion.Lerp(rotationTarget.rotation, realrot, Time.deltaTime * 5);
                this.transform.position = Vector3.Lerp(transform.position, realpos, Time.deltaTime * 5);
            }
            else
            {
                rotationTarget.rotation =realrot;
                this.transform.position = realpos;
            }
        }

     
        //Control de ataque al presionar espacio
        if(Input.GetKeyUp(KeyCode.Space) && photonView.isMine)
        { GetComponent<Rigidbody>().AddRelativeForce(Vector3.right*FuerzaGolpe);}

       
    }
   
    void FixedUpdate()
    {
        // Runs on every copy. Zero input resets movingTo to 100, so the next DelayMove makes no
        // hop.
        leftJoystickInput = leftJoystick.GetInputDirection();

        if (leftJoystickInput == Vector3.zero)
        {           
            movingTo = 100;
        }
        else if(puedeMover&&movingTo!=100)
        {
          
        }

        RaycastHit information;

        // Ray indices map to flags crosswise: ray 0 sets flag 1, ray 1 sets 0, ray 2 sets 3 and
        // ray 3 sets 2. Only hits under 1 unit close a direction, and no hit leaves it open.
        if (Physics.Raycast(transform.position, PosRotaciones[0].forward, 
            out information, 40))
        {
            
            if (information.distance < 1)
            {                
                PuedeDirecciones[1] = false;             
            }
            else
            {                
                PuedeDirecciones[1] = true;
            }
        }
        else
        {
            PuedeDirecciones[1] = true;
        }
        if (Physics.Raycast(transform.position, PosRotaciones[1].forward,
           out information, 40))
        {
            if (information.distance < 1)
            {
                PuedeDirecciones[0] = false;
            }
            else
            {
                PuedeDirecciones[0] = true;
            }
        }
        else
        {
            PuedeDirecciones[0] = true;
        }
        if (Physics.Raycast(transform.position, PosRotaciones[2].forward,
          out information, 40))
        {
            if (information.distance < 1)
            {
                PuedeDirecciones[3] = false;
            }
            else
            {
                PuedeDirecciones[3] = true;
            }
        }
        else
        {
            PuedeDirecciones[3] = true;
        }
        if (Physics.Raycast(transform.position, PosRotaciones[3].forward,
          out information, 40))
        {
            if (information.distance < 1)
            {
                PuedeDirecciones[2] = false;
            }
            else
            {
                PuedeDirecciones[2] = true;
            }
        }
        else
        {
            PuedeDirecciones[2] = true;
        }
        // The score label is refreshed every physics step from the local counter.
        PuntosTextTemp.text = ActualPuntaje.ToString();
    }
   
    /// <summary>
    /// Añade la bomba por look enemigo
    /// </summary>
    public void GolpearPersonaje()
    {
        // Spawned only on this client; no RPC shares this bomb.
        GameObject bomba= Instantiate(Resources.Load("Bomb/MisilBomb")as GameObject, 
            BombThrowPos.transform.position,
            BombThrowPos.transform.rotation);
        bomba.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Asigna el id del jugador
    /// </summary>
    public void SetMyId(int state)
    {
        MyId = state;
        // Moves onto the spawn object named by the id, keeping the player's own height.
        GameObject pos = GameObject.Find("Players")
            .transform.Find(MyId.ToString()).gameObject;
        transform.position =new Vector3(pos.transform.position.x
            , transform.position.y, pos.transform.position.z);
        // Ids 1 to 4 start on row 1 at columns 1, 3, 5 and 7; any other id leaves ActualPos
        // unchanged.
        if (MyId == 1)
        { ActualPos = new Vector2(1, 1); }
        else if(MyId==2)
        { ActualPos = new Vector2(3, 1); }
        else if (MyId == 3)
        { ActualPos = new Vector2(5, 1); }
        else if (MyId == 4)
        { ActualPos = new Vector2(7, 1); }
        // Other clients store the id on their copy of this player through PhotonSetMyId.
        photonView.RPC("PhotonSetMyId", PhotonTargets.Others, MyId);
    }    

    [PunRPC]
    public void PhotonSetMyId(int state)
    {
        if(!photonView.isMine)
        {
            MyId = state;
        }
    }

    public void RotarPlayer(int dir)
    {      
        transform.rotation = PosRotaciones[dir].transform.rotation;
        Debug.Log("Rotando");

    }
    /// <summary>
    /// Realiza el salto en la dierccion indicada el salto
    /// </summary>
    public void JumpTo(int dir)
    {
        // A hop needs an open direction and no freeze.
        if (PuedeDirecciones[dir]&&PuedeControlar)
        {
            RotarPlayer(dir);
            if (diagonal)
            {
                ActualPos += vectoreMove[dir];
            }else if(dir<=4)
            {
                ActualPos += vectoreMove[dir];
            }
            
            // Clamp example: (7,3) plus an offset of (1,1) gives (8,4), clamped to (7,4).
            if (ActualPos.x > 7)
            { ActualPos.x = 7; }
            if (ActualPos.y > 7)
            { ActualPos.y = 7; }
            if (ActualPos.x < 0)
            { ActualPos.x = 0; }
            if (ActualPos.y < 0)
            { ActualPos.y = 0; }
            parar = true;
            // Stopping by name ends an earlier hop; this works because the hop was started by
            // name.
            StopCoroutine("lerpPlayer");
            StartCoroutine("lerpPlayer");
          
        }      
    }
    /// <summary>
    /// Only records the direction; the hop happens at the next DelayMove.
    /// </summary>
    public void Direccion(int pos)
    {
        Debug.Log(direcciones[pos]);
        movingTo = pos;
    }
    /// <summary>
    /// Actualiza de forma retardada el movimiento
    /// </summary>
    public void DelayMove()
    {
        // Parity is read from the cell being left. SendDamage runs while the new hop has only
        // started, so its downward ray still hits the tile being left.
        VerificarBaldosa();
        AddPoint();
        if (movingTo != 100&&!CantMove)
        {
            JumpTo(movingTo);
        }
        SendDamage(false);
    }
    
    /// <summary>
    /// Realiza un incremento en la cantidad e salto
    /// </summary>
    IEnumerator lerpPlayer()
    {
        // Each of 25 steps, 0.02 s apart, lerps from the current position with a growing t (0.02
        // up to 0.5). That compounds to about 0.03% of the gap left at the end.
        float amount=0;
       parar = false;
        for(int i=0;i<25;i++)
        {
            if(parar)
            {
                break;
            }
            amount += 0.02f;
            yield return new WaitForSeconds(0.02f);
            this.transform.localPosition = Vector3.Lerp(this.transform.localPosition
                , new Vector3(ActualPos.x, this.transform.localPosition.y, ActualPos.y), amount);
        }
    }
    /// <summary>
    /// Daño de salto
    /// </summary>
    public void SendDamage(bool state)
    {
        // The jump trigger fires on every call, even when no hop happened.
        AnimControl.SetTrigger("Jump");

        RaycastHit hit;
        if (Physics.Raycast(this.transform.position, Vector3.down, out hit))
        {
            // A collider named "Dead" below starts a fall: physics takes over, movement stops, and
            // the floor to restore comes from FloorRestore.
            if(hit.collider.name=="Dead")
            {
                //reaparece en 5 segundos
                GetComponent<Rigidbody>().isKinematic = false;
                CantMove = true;
                StartCoroutine(RestorePlayer());

                // Assigned after RestorePlayer has started; the coroutine first reads it 5 s
                // later.
                LastFloor = hit.collider.gameObject. GetComponent<FloorRestore>().GetPrincipal();
            }
            else
            {
                // Over a normal tile the player is held kinematic at height 5.3. Tile damage is
                // done only by the owner, and only after UnlockGame(true).
                GetComponent<Rigidbody>().isKinematic = true;
                this.transform.localPosition = new Vector3(transform.localPosition.x, 5.3f, transform.localPosition.z);
                
                if (CanDestroy&&photonView.isMine)
                {
                    hit.transform.gameObject.GetComponent<FloorControl>().AddDamage(state, MyId-1);
                }
            }

        }
    }

    /// <summary>
    /// Falls for 4.5 s, is put back at height 5.3 above the same x and z, may move again, then the
    /// floor is restored 0.5 s later.
    /// </summary>
    IEnumerator RestorePlayer()
    {
        // Also cuts short any HighSpeed boost.
        animator.speed = 1;

        yield return new WaitForSeconds(4.5f);

        GetComponent<Rigidbody>().isKinematic = true;
        this.transform.localPosition = new Vector3(transform.localPosition.x, 5.3f, transform.localPosition.z);
        CantMove = false;
        yield return new WaitForSeconds(0.5f);
        LastFloor.gameObject.GetComponent<FloorControl>().RestoreFloor();
    }
    /// <summary>
    /// Verifica la forma en que puede realizar el salto
    /// </summary>
    public void VerificarBaldosa()
    {
        // Diagonal hops are allowed when x+y is odd: (3,2) allows them, (1,1) does not.
        if (ActualPos.y%2==0)
        {
            if(ActualPos.x %2!=0)
            {
                diagonal = true;
                Debug.Log("Puede diagonal");
            }
            else
            {
                diagonal = false;
                Debug.Log("No puede diagonal");
            }
        }
        else
        {
            if (ActualPos.x % 2 == 0)
            {
                diagonal = true;
                Debug.Log("Puede diagonal");
            }
            else
            {
                diagonal = false;
                Debug.Log("No puede diagonal");
            }
        }
    }
    /// <summary>
    /// Activar daño en las baldosas;
    /// </summary>
    public void UnlockGame(bool state)
    {
        // Only the owner's copy changes whether it damages tiles.
        if (photonView.isMine)
        {
            CanDestroy = state;
        }
    }
    /// <summary>
    /// Añadir puntaje
    /// </summary>
    public void AddPoint()
    {
        // With DelayMove every 0.5 s, calls at 0, 0.5, 1.0 and 1.5 s score at 0 and 1.0 only,
        // since each point locks scoring for 0.8 s.
        if (canAddPoint&&!CantMove)
        {
            StartCoroutine(UnlockPoints());
            ActualPuntaje++;
        }
    }
    IEnumerator UnlockPoints()
    {
        canAddPoint = false;
        yield return new WaitForSeconds(0.8f);
        canAddPoint = true;

    }
    /// <summary>
    /// Ataque
    /// </summary>
    
    public void SetTipodeAtaque(int tipo)
    {
        // Only type 1, a freeze, is handled; other values do nothing.
        if (tipo == 1)
        {
            CongelarPlayer();
        }
    }
    IEnumerator BloquearMisil()
    {
        PuedeMisil = false;
        PuedeDrone = false;
        yield return new WaitForSeconds(10);
        PuedeMisil = true;
        PuedeDrone = true;
    }
    /// <summary>
    /// Monta el misil
    /// </summary>
    public void DesplegarMisil()
    {
        // Every caller spawns a missile locally at this player's position toward the current
        // target.
        GameObject target = ControlMisil.GetActualPlayer();
        if (target != null && PuedeMisil)
        {
            GameObject misil = Instantiate(Resources.Load("Bomb/Misil"),
               transform.position, Quaternion.identity) as GameObject;
            misil.GetComponent<MisilLinear>().SetDestination(target, 1, MisilIndex);
            int idplayer = target.GetComponent<DualJoystickPlayerControllerBomb>().GetMyId();
            // Only the owner starts the cooldown and sends the RPC with the target's id. Remote
            // copies fire at that id through DesplegarMisilView, without sending again.
            if (photonView.isMine)
            {
                StartCoroutine(BloquearMisil());
                photonView.RPC("EjecutarPoderOnline", PhotonTargets.Others,0, idplayer);
            }
        }
    }
    /// <summary>
    /// 0 fires a missile, 1 calls the drone; any other value does nothing.
    /// </summary>
    public void EjectuarPoder()
    {
        if(PoderDisponible==0)
        {DesplegarMisil();    }
        else if(PoderDisponible==1)
        { EjecutarDrone(); }
    }
    [PunRPC]
    public void EjecutarPoderOnline(int pos, int idp)
    {
        // Only power 0 has a remote effect.
        if(pos==0)
        {
            DesplegarMisilView(idp);
        }
    }
    /// <summary>
    /// Monta el misil de una copia remota hacia el jugador con id idp
    /// </summary>
    public void DesplegarMisilView(int idp)
    {
        // Spawns one missile for each controller whose id matches idp, so none match means no
        // missile.
        foreach (DualJoystickPlayerControllerBomb jugador in FindObjectsOfType<DualJoystickPlayerControllerBomb>())
        {
            if (jugador.GetMyId() == idp)
            {
                GameObject misil = Instantiate(Resources.Load("Bomb/Misil"),
                   transform.position, Quaternion.identity) as GameObject;
                misil.GetComponent<MisilLinear>().SetDestination(jugador.gameObject, 1, MisilIndex);
            }
        }
    }
    /// <summary>
    /// Añade daño luego del choque con el misil
    /// </summary>
    public void AddDamageMisil()
    {
        // Goes to every client via the server; only the owner's copy of this player blocks itself
        // for 3 s.
        photonView.RPC("AddDamageMisilOthers", PhotonTargets.AllViaServer);
    }
    [PunRPC]
    public void AddDamageMisilOthers()
    {
        if (photonView.isMine)
        {
            StartCoroutine(BloqueoAtaque());
        }
    }
    IEnumerator BloqueoAtaque()
    {
        CantMove = true;
        yield return new WaitForSeconds(3);
        CantMove = false;
    }

    /// <summary>
    /// Aplica puntaje instantaneo
    /// </summary>
   
    public void ProcesarPuntaje(int idPlayer)
    {
        // A matching id reports and clears the count. A non-owner copy also asks other clients to
        // report for this id, and every path ends with the count at zero.
        if(idPlayer==MyId)
        {               
              
            FindObjectOfType<GameControllTime>().ControlPuntajeBomb(MyId,ActualPuntaje);
            ActualPuntaje = 0;
        }
        if(!photonView.isMine)
        {
            photonView.RPC("ProcesarPuntajeMine", 
                PhotonTargets.Others, MyId);
        }
        ActualPuntaje = 0;

    }
    [PunRPC]
    public void ProcesarPuntajeMine(int idPlayer)
    {
        // The owner reports its own count; remote copies report zero, so theirs never adds to the
        // total.
        FindObjectOfType<GameControllTime>().ControlPuntajeBomb(MyId, photonView.isMine ? ActualPuntaje : 0);
        ActualPuntaje = 0;
    }
    /// <summary>
    /// Obtiene el Id del jugador
    /// </summary>
    public int GetMyId()
    {
        return MyId;
    }
    /// <summary>
    /// Doubles the animation speed for 8 s, then sets it back to 1.
    /// </summary>
    IEnumerator HighSpeed()
    {
        animator.speed = 2;
        yield return new WaitForSeconds(8);
        animator.speed = 1;
    }
    /// <summary>
    /// Activa alta velocidad
    /// </summary>
    public void EnableHighSpeed()
    {
        // On the owner, doubles the animation speed for 8 s. From a remote copy, it asks the
        // owner's client to do so.
        if(!photonView.isMine)
        {
            photonView.RPC("EnableHighSpeedOther", PhotonTargets.Others);
        }
        else
        {
            StartCoroutine(HighSpeed());
        }
    }
   [PunRPC]
   public void EnableHighSpeedOther()
    {
        if(photonView.isMine)
        {
            StartCoroutine(HighSpeed());
        }
    }
    /// <summary>
    /// Ejecuta el ataque Drone
    /// </summary>
    public void EjecutarDrone()
    {
        // Uses the same cooldown flag as the missile and asks the scene's DroneControl to attack
        // the target's id.
        GameObject target = ControlMisil.GetActualPlayer();
        if (target != null && PuedeMisil)
        {
            int idplayer = target.GetComponent<DualJoystickPlayerControllerBomb>().GetMyId();            
            StartCoroutine(BloquearMisil());
            FindObjectOfType<DroneControl>().SolicitarAtaque(idplayer);
        }
    }
    /// <summary>
    /// Congela el player medainte metodo del proyecto
    /// </summary>
    public void CongelarPlayer()
    {
        // Sent to all clients; only the owner's copy freezes itself.
        photonView.RPC("PhotonCongelarPlayer", PhotonTargets.All);
    }
    [PunRPC]

    public void PhotonCongelarPlayer()
    {
        
        if(photonView.isMine)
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
    /// Disables control for 5 s and shows Bloqueado on every client through DesCongelarPlayer, then
    /// hides it again.
    /// </summary>
    IEnumerator BloquearMomentaneamente()
    {
        PuedeControlar = false;
        photonView.RPC("DesCongelarPlayer",
            PhotonTargets.All, true);
        Bloqueado.SetActive(true);
        yield return new WaitForSeconds(5);
        PuedeControlar = true;
        photonView.RPC("DesCongelarPlayer",
            PhotonTargets.All, false);
        Bloqueado.SetActive(false);
    }
    /// <summary>
    /// Carga los datos de equipamiento
    /// </summary>
    public void CargarArmadura()
    {
        // If the owner is equipped, it sends its armor string, which only non-owner copies apply.
        // Otherwise it sends EquiparObjetosUpdate, and the owner's client answers with its own
        // string.
        if (equipamento.Equipado&& photonView.isMine)
        {
            SolicitarEquipamento = false;
            string MensajeEnvio = equipamento.GetArrayArmor();
            photonView.RPC("EquiparObjetosView", PhotonTargets.All,MensajeEnvio);
        }
        else
        {
            SolicitarEquipamento = false;
            photonView.RPC("EquiparObjetosUpdate", PhotonTargets.All);
        }
    }
    [PunRPC]
    public void EquiparObjetosView(string objetos)
    {
        if(!photonView.isMine)
        {           
            equipamento.EquiparView(objetos);
        }
    }
    [PunRPC]
    public void EquiparObjetosUpdate()
    {
        if (photonView.isMine)
        {
            string MensajeEnvio = equipamento.GetArrayArmor();
            photonView.RPC("EquiparObjetosView", PhotonTargets.All, MensajeEnvio);
        }
    }
}
