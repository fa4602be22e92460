/*
 * Keeps up to four networked balls moving at a fixed speed, scores each ball death and resets that
 * ball to its spawn point. Only the master client runs DeadBallObj. It credits the player, counts
 * deaths, resets the ball on every client by RPC, activates more balls as the death count rises,
 * and broadcasts the scoring player's id. ActivarBola shows a ball, pushes it along its forward
 * axis and flags it for speed clamping in LateUpdate, then mirrors the activation on the other
 * clients. The flags ball1 to ball4 match Ball slots 0 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallControl : Photon.MonoBehaviour
{

    /// <summary>
    /// Scale of the push given along a ball's forward axis, both when a ball is activated and when
    /// it is reset.
    /// </summary>
    public int fuerza = 5;
    public GameObject[] Ball;
    public int constantSpeed = 5;
    private bool ball1;
    private bool ball2;
    private bool ball3;
    private bool ball4;
    /// <summary>
    /// Incremented only on the master; other clients overwrite it with the value sent through
    /// UpdateSpherePos.
    /// </summary>
    private int DeadTimes;
    /// <summary>
    /// Indexed by player id minus one, so with the size of 4 set in Start only ids 1 to 4 are
    /// valid.
    /// </summary>
    public int[] PlayersPoints;
    public Text textoPuntos;
    /// <summary>
    /// Spawn points with the same indexes as Ball; UpdateSpherePos moves the dead ball here.
    /// </summary>
    public Transform[] InitialPos;

    // Use this for initialization
    private void Start()
    {
        PlayersPoints = new int[4];
        // Only the first ball starts active. ball1 is set here because MantenerVelocidad sets no
        // flag for slot 0.
        ActivarBola(0);
        ball1 = true;
    }

    /// <summary>
    /// Rescales each flagged ball's velocity to length constantSpeed and keeps its direction. With
    /// constantSpeed 5, a velocity of (6,0,8) becomes (3,0,4). A zero velocity stays zero, because
    /// its normalized vector is zero.
    /// </summary>
    private void LateUpdate()
    {
        if (ball1)
            Ball[0].GetComponent<Rigidbody>().velocity = constantSpeed *
                Ball[0].GetComponent<Rigidbody>().velocity.normalized;
        if (ball2)
            Ball[1].GetComponent<Rigidbody>().velocity = constantSpeed *
                Ball[1].GetComponent<Rigidbody>().velocity.normalized;
        if (ball3)
            Ball[2].GetComponent<Rigidbody>().velocity = constantSpeed *
                Ball[2].GetComponent<Rigidbody>().velocity.normalized;
        if (ball4)
            Ball[3].GetComponent<Rigidbody>().velocity = constantSpeed *
                Ball[3].GetComponent<Rigidbody>().velocity.normalized;
    }

    private void FixedUpdate()
    {

    }
    private void OnCollisionEnter(Collision bumped)
    {
    }

    public void DeadBallObj(GameObject obj, int idplayer)
    {
        // Only the master scores and resets; on other clients this call does nothing.
        if (PhotonNetwork.isMasterClient)
        {
            var ballPos = 0;
            // The ball is identified by its GameObject name, and any name other than Ball1 to
            // Ball3 maps to slot 3. Each branch adds one point to the same player.
            if (obj.name == "Ball1")
            {
                ballPos = 0;
                PlayersPoints[idplayer - 1] += 1;
            }
            else if (obj.name == "Ball2")
            {
                ballPos = 1;
                PlayersPoints[idplayer - 1] += 1;
            }
            else if (obj.name == "Ball3")
            {
                ballPos = 2;
                PlayersPoints[idplayer - 1] += 1;

            }
            else
            {
                ballPos = 3;
                PlayersPoints[idplayer - 1] += 1;
            }

            DeadTimes++;
            // AllViaServer also delivers the reset to the master itself, so every client runs
            // UpdateSpherePos.
            photonView.RPC("UpdateSpherePos", PhotonTargets.AllViaServer, new object[] { ballPos, DeadTimes });
            // The thresholds nest. The third death activates slot 1, the eighth slot 2 and the
            // twentieth slot 3. Past a threshold, each later death calls ActivarBola for those
            // slots again, which adds another push and sends another RPC.
            if (DeadTimes >= 3)
            {
                ActivarBola(1);
                if (DeadTimes >= 8)
                {
                    ActivarBola(2);
                    if (DeadTimes >= 20)
                    {
                        ActivarBola(3);
                    }
                }
            }

            // The argument is the scoring player's id, not a point total.
            photonView.RPC("SendPlayersPoints", PhotonTargets.AllViaServer, new object[] { idplayer });
        }
    }
    public void ActivarBola(int pos)
    {
        Ball[pos].gameObject.SetActive(true);
        // The force is scaled by fuerza and applied once. After that, LateUpdate holds the speed
        // at constantSpeed once the ball is flagged.
        Ball[pos].GetComponent<Rigidbody>().AddForce(fuerza * Ball[pos].GetComponent<Rigidbody>().transform.forward);
        MantenerVelocidad(pos);
        // Others only, because the caller has already activated the ball locally.
        photonView.RPC("ActivarBolaOtros", PhotonTargets.Others, new object[] { pos });
    }

    /// <summary>
    /// Las bolas 2 a 4 mantienen constantSpeed en LateUpdate desde que se activan, como ball1 desde Start.
    /// </summary>
    private void MantenerVelocidad(int pos)
    {
        if (pos == 1) ball2 = true;
        if (pos == 2) ball3 = true;
        if (pos == 3) ball4 = true;
    }

    [PunRPC]
    public void ActivarBolaOtros(int pos)
    {
        // Ignores slot indexes from the network that fall outside Ball.
        if (pos < 0 || pos >= Ball.Length)
            return;
        Ball[pos].gameObject.SetActive(true);
        Ball[pos].GetComponent<Rigidbody>().AddForce(fuerza * Ball[pos].GetComponent<Rigidbody>().transform.forward);
        MantenerVelocidad(pos);
    }

    [PunRPC]
    public void SendPlayersPoints(int PlayerPoint)
    {
        if (!PhotonNetwork.isMasterClient)
        {
        }

        var idPlayer = PlayerPrefs.GetInt("MiID");

        // Passes the scoring player's id to the GameControllTime found in the scene, on every
        // client.
        FindObjectOfType<GameControllTime>().ControlPuntaje(PlayerPoint);
    }
    [PunRPC]
    public void UpdateSpherePos(int ballPos, int deads)
    {
        // Skips indexes that either array cannot hold.
        if (ballPos < 0 || ballPos >= Ball.Length || ballPos >= InitialPos.Length)
            return;
        // Informs SyncBall of the spawn position before teleporting, so its state matches the
        // reset.
        Ball[ballPos].GetComponent<SyncBall>().UpdateSpherePos(InitialPos[ballPos].position);
        Ball[ballPos].transform.position = InitialPos[ballPos].position;
        DeadTimes = deads;
        // The velocity is zeroed first so the push starts from rest.
        Ball[ballPos].GetComponent<Rigidbody>().velocity = Vector3.zero;
        Ball[ballPos].GetComponent<Rigidbody>().AddForce(fuerza * Ball[ballPos].GetComponent<Rigidbody>().transform.forward);
    }
}
