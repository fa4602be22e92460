/*
 * Swaps which of two panels, login or register, sits in front by sliding and scaling both toward
 * paired anchor transforms. Habilitar(0) brings login forward and sends register back.
 * Habilitar(1), also run at Start, does the reverse, and any other value does nothing. Each call
 * starts a separate coroutine, so overlapping calls write to the same transforms, each toward its
 * own targets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlRegistro : MonoBehaviour
{

    public Transform PosBackLogin;
    public Transform PosFrontLogin;

    public Transform PosBackRegister;
    public Transform PosFrontRegister;

    public Transform ObjectLogin;
    public Transform ObjectoRegiser;

    // Use this for initialization
    void Start()
    {
        Habilitar(1);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Habilitar(int state)
    {
        StartCoroutine(moverObjetos(state));
    }

    IEnumerator moverObjetos (int state)
    {
        float amount = 0;

        if (state == 0)
        {
            // Thirty steps run at least a frame apart, with amount rising from 0.02 to 0.6.
            // Because each Lerp starts from the current transform, the leftover gap is the product
            // of (1 − 0.02k) for k = 1..30, about five millionths of the starting gap.
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(.01f);
                amount += .02f;
                ObjectLogin.transform.position = Vector3.Lerp(ObjectLogin.transform.position, PosFrontLogin.transform.position, amount);
                ObjectLogin.transform.localScale = Vector3.Lerp(ObjectLogin.transform.localScale, PosFrontLogin.transform.localScale, amount);
                ObjectoRegiser.transform.position = Vector3.Lerp(ObjectoRegiser.transform.position, PosBackRegister.transform.position, amount);
                ObjectoRegiser.transform.localScale = Vector3.Lerp(ObjectoRegiser.transform.localScale, PosBackRegister.transform.localScale, amount);
            }
        }
        else if (state == 1)
        {
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(.01f);
                amount += .02f;

                ObjectLogin.transform.position = Vector3.Lerp(ObjectLogin.transform.position, PosBackLogin.transform.position, amount);
                ObjectLogin.transform.localScale = Vector3.Lerp(ObjectLogin.transform.localScale, PosBackLogin.transform.localScale, amount);
                ObjectoRegiser.transform.position = Vector3.Lerp(ObjectoRegiser.transform.position, PosFrontRegister.transform.position, amount);
                ObjectoRegiser.transform.localScale = Vector3.Lerp(ObjectoRegiser.transform.localScale, PosFrontRegister.transform.localScale, amount);
            }
        }
    }

    /// <summary>
    /// Application.Quit has no effect in the Unity editor.
    /// </summary>
    public void QuitApp()
    {
        Application.Quit();
    }
}
