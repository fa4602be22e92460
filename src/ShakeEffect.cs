/*
 * Wobbles this object on a repeating cycle while BotonDisponible is true. FixedUpdate starts one
 * Shaky coroutine whenever none is running. Each run waits one second, swings the object back and
 * forth between the Rot1 and Rot2 rotations eight times, and eases it back to the rotation saved
 * in Start. It then waits TiempoEspera seconds before allowing the next run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShakeEffect : MonoBehaviour
{
    public GameObject Rot1;
    public GameObject Rot2;
    private Quaternion rotInitial;

    /// <summary>
    /// Pause in seconds after each shake before the next one may start; one full cycle is 1 second
    /// plus 45 frames plus this value.
    /// </summary>
    public float TiempoEspera;

    /// <summary>
    /// Clearing this stops new shakes from starting, but a shake already running still finishes.
    /// </summary>
    public bool BotonDisponible = true;
    private bool Iniciar = true;

    // Start is called before the first frame update
    void Start()
    {
        rotInitial = transform.localRotation;
    }

    void FixedUpdate()
    {
        if(BotonDisponible && Iniciar)
        {
            StartCoroutine(Shaky());
            // Cleared right after starting so that FixedUpdate, which runs many times during one
            // shake, does not stack coroutines.
            Iniciar = false;
            
        }
    }

    IEnumerator Shaky()
    {
        yield return new WaitForSeconds(1);
        float amount = 0;
        for (int i = 0; i < 5; i++)
        {
            // Five steps of 0.2 bring the blend factor to about 1, so the swing reaches Rot1
            // within five frames.
            amount += 0.2f;
            yield return null;
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Rot1.transform.localRotation, amount);
        }
        amount = 0;
        for (int i = 0; i < 5; i++)
        {
            amount += 0.2f;
            yield return null;
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Rot2.transform.localRotation, amount);
        }
        amount = 0;
        for (int i = 0; i < 5; i++)
        {
            amount += 0.2f;
            yield return null;
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Rot1.transform.localRotation, amount);
        }
        amount = 0;
        for (int i = 0; i < 5; i++)
        {
            amount += 0.2f;
            yield return null;
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Rot2.transform.localRotation, amount);
        }

        amount = 0;
        for (int i = 0; i < 5; i++)
        {
            amount += 0.2f;
            yield return null;
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Rot1.transform.localRotation, amount);
        }
        amount = 0;
        for (int i = 0; i < 5; i++)
        {
            amount += 0.2f;
            yield return null;
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Rot2.transform.localRotation, amount);
        }
        amount = 0;
        for (int i = 0; i < 5; i++)
        {
            amount += 0.2f;
            yield return null;
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Rot1.transform.localRotation, amount);
        }
        amount = 0;
        for (int i = 0; i < 5; i++)
        {
            amount += 0.2f;
            yield return null;
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Rot2.transform.localRotation, amount);
        }

        amount = 0;
        for (int i = 0; i < 5; i++)
        {
            amount += 0.2f;
            yield return null;
            // The final pass returns to the rotation captured in Start, so repeated shakes do not
            // drift.
            transform.localRotation = Quaternion.Lerp(transform.localRotation, rotInitial, amount);
        }

        yield return new WaitForSeconds(TiempoEspera);
        Iniciar = true;
    }
}
