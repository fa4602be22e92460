/*
 * Moves and aims a networked drone and its laser. Once HabilitarNave has run, each physics step
 * eases the drone's rotation toward Look, or toward PlayerToFollow while LookPlayer is set, and
 * its position toward followPos. The master client picks random targets, either player ids or
 * floor tiles, and broadcasts them by Photon RPC. Every client then runs a timed coroutine that
 * sets PlayerToFollow and LookPlayer, points the laser and clears both afterwards, and tile
 * sequences also place ControlPuntaje or SpeedUp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon;

public class DroneControl : Photon.MonoBehaviour {

    public Transform Drone;
    public Transform Look;
    public Transform followPos;
    public GameObject Laser;
    public bool UsarDroneSolo;
    public int[] Distancias;
    public bool LookPlayer;
    Quaternion LookRot;
    Vector3 posLookat;
    bool ActivarNave;
    public Animator Anim;
    GameObject PlayerToFollow;
    public Transform PlayerRotation;
    [Header("Nivel Bomb")]
    public GameObject ControlPuntaje;
    public GameObject SpeedUp;
    /// <summary>
    /// Floor tiles are gathered once in Start, and each client reads RPC tile indices against its
    /// own copy of this array.
    /// </summary>
    FloorControl[] Suelos;

    [Header("Sonidos")]
    public AudioSource SonidoDisparo;

	
	void Start () {

        Suelos = FindObjectsOfType<FloorControl>();
	}
	
	void FixedUpdate () {

        if (ActivarNave)
        {
            // The coroutines set LookPlayer only after assigning PlayerToFollow, and they clear it
            // before nulling the target.
            if (LookPlayer == false)
            {
                posLookat = Look.transform.position - Drone.transform.position;
            }
            else
            {
                posLookat = PlayerToFollow.transform.position - Drone.transform.position;
            }

            LookRot = Quaternion.LookRotation(posLookat);
            // In FixedUpdate, deltaTime is the fixed step, so at 0.02 s the factor is 0.02*2+0.225
            // = 0.265, about a quarter of the remaining turn per step.
            Drone.transform.rotation = Quaternion.Lerp(Drone.transform.rotation, LookRot, Time.deltaTime * 2f + 0.225f);
            // Each step covers deltaTime of the remaining distance, 2% at a 0.02 s step, so the
            // drone eases in without overshooting.
            Drone.transform.position = Vector3.Lerp(Drone.transform.position, followPos.position, Time.deltaTime);
        }


        // HabilitarNave sets ActivarNave here, so from the next step both blocks run and the drone
        // is eased twice per step.
        if (UsarDroneSolo)
        {
            posLookat = Look.transform.position - Drone.transform.position;
            LookRot = Quaternion.LookRotation(posLookat);
            Drone.transform.rotation = Quaternion.Lerp(Drone.transform.rotation, LookRot, Time.deltaTime * 2f + 0.225f);
            Drone.transform.position = Vector3.Lerp(Drone.transform.position, followPos.position, Time.deltaTime);

            HabilitarNave();


        }
    }

    /// <summary>
    /// Eases followPos along local x toward a random entry of Distancias and keeps y and z. amount
    /// climbs 0.01, 0.02 … 1.0 over 100 waits, so the last lerp uses t = 1 and lands exactly on
    /// that distance.
    /// </summary>
    IEnumerator ChangeDistance()
    {


        // The int Random.Range excludes its maximum, so Length lets every entry of Distancias be
        // chosen.
        int newpos = UnityEngine.Random.Range(0, Distancias.Length);


            float amount = 0;

            for (int i = 0; i < 100; i++)
            {
                yield return new WaitForSeconds(0.01f);
                amount += 0.01f;

                followPos.transform.localPosition = Vector3.Lerp(followPos.transform.localPosition, new Vector3(Distancias[newpos], followPos.transform.localPosition.y, followPos.transform.localPosition.z), amount);
            }
        
    }

    public  void UpdateDistanceDrone()
    {
       
        // No distance change is started while the drone is aimed at a target.
        if (LookPlayer==false)
        {
              StartCoroutine(ChangeDistance());
        }

      
    }

    public  void Disparar(bool state)
    {
        Laser.SetActive(state);     

    }

    IEnumerator Disparo() {
        Disparar(true);
        SonidoDisparo.Play();

        yield return new WaitForSeconds(5f);
        Disparar(false);
    }

    public void HabilitarNave()
    {
        Anim.enabled = true;
        Anim.SetBool("activar", true);
        ActivarNave = true;
    }

    public void AtacarJugador()
    {
       
        // Only the master draws the random id, so every client gets the same one, and AllViaServer
        // also delivers the RPC back to the master.
        if (PhotonNetwork.isMasterClient)
        {
          
            DualJoystickPlayerController[] Controllers = FindObjectsOfType<DualJoystickPlayerController>();

            int[] vectorIds = new int[Controllers.Length];
            for (int i = 0; i < Controllers.Length; i++)
            {
                vectorIds[i] = Controllers[i].GetMyId();
            }

            // One of the collected ids, any of them, is the player to attack.
            int playerAttack = vectorIds[UnityEngine.Random.Range(0, Controllers.Length)];

            photonView.RPC("EjecutarAtaque", PhotonTargets.AllViaServer, playerAttack);
        }


    }

    #region Animaciones de Ataque
    [PunRPC] public void EjecutarAtaque(int player) {

        StartCoroutine(IniciarAtaquePlayer(player));
    }

    IEnumerator IniciarAtaquePlayer(int playerAttack)
    {
        // Each client looks up the sent id among its own players. A match sets the target, shows
        // the laser and, with atacar true, freezes that player. With no match, PlayerToFollow and
        // LookPlayer keep their current values.
        DualJoystickPlayerController[] jugadores = FindObjectsOfType<DualJoystickPlayerController>();

        #region BusquedaDeId
        for (int i=0;i<jugadores.Length;i++)
        {
            if (playerAttack == jugadores[i].GetMyId() )
            {
                PlayerToFollow = jugadores[i].gameObject;
                LookPlayer = true;
                Laser.SetActive(true);
                Laser.GetComponent<LaserDistance>().ActivarLaser(PlayerToFollow,true,true);
            }
        }

        if (PlayerToFollow != null)
        {
            Instantiate(Resources.Load("Misil/ExplosionMisil"), PlayerToFollow.transform.position, Quaternion.identity);
        }
        #endregion

        // The laser stays on the player for 3.5 s, and the drone keeps facing it 1.5 s longer
        // before releasing it.
        yield return new WaitForSeconds(3.5f);
        Laser.GetComponent<LaserDistance>().ActivarLaser(PlayerToFollow, false,false);
        Laser.SetActive(false);
        yield return new WaitForSeconds(1.5f);

        LookPlayer = false;
        PlayerToFollow = null;
    }
    #endregion

    public void InstanciarPuntajeBomb()
    {
        
        if (PhotonNetwork.isMasterClient)
        {
            // The int Random.Range excludes its maximum, so the index runs from 0 to Suelos.Length
            // - 1.
            int positionP = UnityEngine.Random.Range(0, Suelos.Length);

            photonView.RPC("PonerObjetoPoder", PhotonTargets.AllViaServer, positionP);
        }


    }

    public void InstanciarSpeedUp()
    {

        if (PhotonNetwork.isMasterClient)
        {
            int positionP = UnityEngine.Random.Range(0, Suelos.Length);

            photonView.RPC("PonerSpeedUp", PhotonTargets.AllViaServer, positionP);
        }


    }

    [PunRPC] public void PonerObjetoPoder(int posP)
    {
        StartCoroutine(StartPonerObjetoPoder(posP));
    }

    [PunRPC] public void PonerSpeedUp(int posP)
    {
        StartCoroutine(StartPonerSpeedUp(posP));
    }

    #region SolicitarAtaque

    IEnumerator StartPonerObjetoPoder(int posP)
    {
        // Both pickup sequences reuse PlayerToFollow and LookPlayer, so overlapping attacks or
        // drops overwrite each other's target; the drop itself goes to the tile posP.
        PlayerToFollow = Suelos[posP].gameObject;
        LookPlayer = true;
        Laser.SetActive(true);
        Laser.GetComponent<LaserDistance>().ActivarLaser(PlayerToFollow, true,false);

        yield return new WaitForSeconds(3.5f);
        Laser.GetComponent<LaserDistance>().ActivarLaser(PlayerToFollow, false,false);
        Laser.SetActive(false);

        // The score object appears on the tile only after the laser has finished.
        ControlPuntaje.transform.position = Suelos[posP].transform.position;
        ControlPuntaje.SetActive(true);

        Instantiate(Resources.Load("Misil/PuntajeParticula"), ControlPuntaje.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(1.5f);

        LookPlayer = false;
        PlayerToFollow = null;
    }

    /// <summary>
    /// This follows the score drop but with a 1.5 s laser, so the sequence takes 3 s instead of 5.
    /// </summary>
    IEnumerator StartPonerSpeedUp(int posP)
    {
        PlayerToFollow = Suelos[posP].gameObject;
        LookPlayer = true;
        Laser.SetActive(true);
        Laser.GetComponent<LaserDistance>().ActivarLaser(PlayerToFollow, true, false);

        yield return new WaitForSeconds(1.5f);
        Laser.GetComponent<LaserDistance>().ActivarLaser(PlayerToFollow, false, false);
        Laser.SetActive(false);

        SpeedUp.transform.position = Suelos[posP].transform.position;
        SpeedUp.SetActive(true);

        Instantiate(Resources.Load("Misil/PuntajeParticula"), SpeedUp.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(1.5f);

        LookPlayer = false;
        PlayerToFollow = null;
    }
    #endregion

    /// <summary>
    /// Any client can ask for an attack on an id. All clients get the request, but only the master
    /// turns it into a single EjecutarAtaque broadcast, so the attack runs once on each client.
    /// </summary>
    public void SolicitarAtaque(int idp)
    {
        photonView.RPC("AtacarJugadorSolicitado", PhotonTargets.AllViaServer, idp);
    }

    [PunRPC] public void AtacarJugadorSolicitado(int idp)
    {
        if (PhotonNetwork.isMasterClient)
        {
            photonView.RPC("EjecutarAtaque", PhotonTargets.AllViaServer, idp);
        }
    }
}
