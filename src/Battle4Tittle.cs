/*
 * Moves and scales this object toward one of four anchor objects. Start and each public toggle
 * store a target in PosTo and launch IniciarAnimación, which rereads PosTo every frame, so a
 * toggle fired mid-animation also redirects any copy still running. Passing false returns to
 * FinalPos, except in SalirDePlano, where it returns to AvatarPos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Battle4Tittle : MonoBehaviour
{
    public GameObject FinalPos;
    public GameObject ScorePos;
    public GameObject AvatarPos;
    public GameObject ExitPos;

    /// <summary>
    /// Current target, read on every step of every running animation.
    /// </summary>
    GameObject PosTo;
    // Use this for initialization
    void Start()
    {
        PosTo = FinalPos;
        StartCoroutine(IniciarAnimación());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator IniciarAnimación()
    {
        yield return new WaitForSeconds(.3f);
        float amount = 0;

        // amount rises by 0.05 per frame to about 1 on the 20th frame. Each Lerp starts from the
        // current transform, so the first frame covers 5% of the gap and the last lands on the
        // target.
        for (int i = 0; i < 20; i++)
        {
            amount += .05f;
            yield return null;
            transform.position = Vector3.Lerp(transform.position, PosTo.transform.position, amount);
            transform.localScale = Vector3.Lerp(transform.localScale, PosTo.transform.localScale, amount);
        }

    }

    public void EntrarScore(bool state)
    {
        if (state)
        {
            PosTo = ScorePos;
            StartCoroutine(IniciarAnimación());
        }
        else
        {
            PosTo = FinalPos;
            StartCoroutine(IniciarAnimación());
        }
    }

    public void EntrarTienda(bool state)
    {
        if (state)
        {
            PosTo = AvatarPos;
            StartCoroutine(IniciarAnimación());
        }
        else
        {
            PosTo = FinalPos;
            StartCoroutine(IniciarAnimación());
        }
    }
    public void SalirDePlano(bool state)
    {
        if (state)
        {
            PosTo = ExitPos;
            StartCoroutine(IniciarAnimación());
        }
        else
        {
            PosTo = AvatarPos;
            StartCoroutine(IniciarAnimación());
        }
    }
}
