/*
 * Drives the main-menu layout by animating four groups toward their target sets: this object
 * (PosTo), the button row (PostoRedes), the nickname elements (PostoNick) and the statistics panel
 * (posToStats). Each public method picks targets for some groups and starts one coroutine per
 * group. The coroutines read the shared target fields every frame, so all running copies head to
 * whatever was assigned last. Text alignment on the third nickname target switches at once and is
 * not animated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuPControlButton : MonoBehaviour
{
    public GameObject FinalPos;
    public GameObject ScorePos;
    public GameObject AvatarPos;
    GameObject PosTo;

    [Header("Botones Redes")]
    GameObject[] PostoRedes;
    public GameObject[] Botones;
    public GameObject[] BotonesInitial;
    public GameObject[] BotonesExit;
    public GameObject[] BotonesAvatar;

    [Header("NickName")]
    GameObject[] PostoNick;
    public GameObject[] RootNick;
    public GameObject[] InitialPosNick;
    public GameObject[] ScoreNickPos;
    public GameObject[] FueraNick;

    [Header ("PlayerStatistic")]
    GameObject posToStats;
    public GameObject StatisticRoot;
    public GameObject ExitStatistic;
    public GameObject InStatistic;
    // Use this for initialization


    void Start ()
    {
        PosTo = FinalPos;
        StartCoroutine(IniciarAnimación());
        PostoRedes = BotonesInitial;
        StartCoroutine(EstadoRedes());
    }

    // Update is called once per frame
    void Update ()
    {

    }

    IEnumerator IniciarAnimación()
    {
        float amount = 0;

        // amount climbs by 0.05 per frame to about 1 on the 20th frame, and each Lerp starts from
        // the current transform. There is no delay before the first step.
        for (int i = 0; i < 20; i++)
        {
            amount += .05f;
            yield return null;
            transform.position = Vector3.Lerp(transform.position, PosTo.transform.position, amount);
            transform.localScale = Vector3.Lerp(transform.localScale, PosTo.transform.localScale, amount);
        }
    }

    IEnumerator EstadoRedes()
    {
        float amount = 0;

        // Buttons move one after another, not together. Each gets eight frames, so n buttons take
        // 8n frames, and PostoRedes needs at least Botones.Length entries.
        for (int i = 0; i < Botones.Length; i++)
        {
            amount = 0;
            for (int ii = 0; ii < 8; ii++)
            {
                // 0.125 is exact in binary, so after eight steps amount is exactly 1 and the last
                // Lerp places the button on its target.
                amount += .125f;
                yield return null;
                Botones[i].transform.position = Vector3.Lerp(Botones[i].transform.position, PostoRedes[i].transform.position, amount);
            }
        }
    }

    IEnumerator EstadoNick()
    {
        float amount = 0;

        // Uses the same staggered eight-frame pattern for the nickname elements, moving scale as
        // well as position. PostoNick needs at least RootNick.Length entries, and its index 2 must
        // carry a Text component for the alignment changes.
        for (int i = 0; i < RootNick.Length; i++)
        {
            amount = 0;
            for (int ii = 0; ii < 8; ii++)
            {
                amount += .125f;
                yield return null;
                RootNick[i].transform.position = Vector3.Lerp(RootNick[i].transform.position, PostoNick[i].transform.position, amount);
                RootNick[i].transform.localScale = Vector3.Lerp(RootNick[i].transform.localScale, PostoNick[i].transform.localScale, amount);

            }
        }
    }

    IEnumerator EstadoPlayerStatistic()
    {
        float amount = 0;

        // A single eight-frame move. posToStats is null until a public method assigns it, and
        // Start never runs this coroutine.
        for (int ii = 0; ii < 8; ii++)
        {
            amount += .125f;
            yield return null;
            StatisticRoot.transform.position = Vector3.Lerp(StatisticRoot.transform.position, posToStats.transform.position, amount);
        }
    }


    public void EntrarScore(bool state)
    {
        if (state)
        {
            PosTo = ScorePos;
            StartCoroutine(IniciarAnimación());

            PostoNick = ScoreNickPos;
            StartCoroutine(EstadoNick());

            posToStats = InStatistic;
            StartCoroutine(EstadoPlayerStatistic());

            PostoNick[2].GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        }
        else
        {
            PosTo = FinalPos;
            StartCoroutine(IniciarAnimación());

            PostoNick = InitialPosNick;
            StartCoroutine(EstadoNick());

            posToStats = ExitStatistic;
            StartCoroutine(EstadoPlayerStatistic());

            PostoNick[2].GetComponent<Text>().alignment = TextAnchor.UpperLeft;
        }

        // With true this sends the buttons to BotonesExit. With false it also restarts the
        // nickname move toward InitialPosNick, which starts a second coroutine heading to the same
        // targets.
        AbrirCerrarRedes(state);

    }

    public void EntrarTienda(bool state)
    {
        if (state)
        {
            PosTo = AvatarPos;
            StartCoroutine(IniciarAnimación());

            PostoNick = FueraNick;
            StartCoroutine(EstadoNick());

            posToStats = ExitStatistic;
            StartCoroutine(EstadoPlayerStatistic());

            // AbrirCerrarRedes(true) below sets PostoRedes to BotonesExit within the same call.
            // Since the button coroutines read that field every frame, both copies started here
            // follow BotonesExit.
            PostoRedes = BotonesAvatar;
            StartCoroutine(EstadoRedes());
        }
        else
        {
            PosTo = FinalPos;
            StartCoroutine(IniciarAnimación());

            PostoNick = InitialPosNick;
            StartCoroutine(EstadoNick());

            posToStats = ExitStatistic;
            StartCoroutine(EstadoPlayerStatistic());

            PostoNick[2].GetComponent<Text>().alignment = TextAnchor.UpperLeft;
        }

        AbrirCerrarRedes(state);
    }

    public void AbrirCerrarRedes (bool state)
    {
        if (state)
        {
            PostoRedes = BotonesExit;
            StartCoroutine(EstadoRedes());
        }
        else
        {
            PostoRedes = BotonesInitial;
            StartCoroutine(EstadoRedes());

            PostoNick = InitialPosNick;
            StartCoroutine(EstadoNick());

            PostoNick[2].GetComponent<Text>().alignment = TextAnchor.UpperLeft;
        }
    }

    /// <summary>
    /// Sets the avatar layout without moving this object: buttons go to BotonesAvatar and the
    /// nickname goes out to FueraNick. Both branches send the statistics panel to ExitStatistic.
    /// </summary>
    public void AbrirAvatar(bool state)
    {
        if(state)
        {
            PostoRedes = BotonesAvatar;
            StartCoroutine(EstadoRedes());

            PostoNick = FueraNick;
            StartCoroutine(EstadoNick());

            posToStats = ExitStatistic;
            StartCoroutine(EstadoPlayerStatistic());

            PostoNick[2].GetComponent<Text>().alignment = TextAnchor.UpperLeft;
        }
        else
        {
            PostoRedes = BotonesInitial;
            StartCoroutine(EstadoRedes());

            PostoNick = InitialPosNick;
            StartCoroutine(EstadoNick());

            posToStats = ExitStatistic;
            StartCoroutine(EstadoPlayerStatistic());

            PostoNick[2].GetComponent<Text>().alignment = TextAnchor.UpperLeft;
        }
    }
}
