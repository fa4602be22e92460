/*
 * Runs a 3, 2, 1, !GO! countdown on a text label and wobbles this object for each number.
 * FixedUpdate starts one Shaky coroutine while BotonDisponible holds and no run is active. Each
 * run shows the next count, swings the object between the Rot1 and Rot2 rotations, eases it back
 * to its starting rotation, and waits 0.7 seconds before allowing the next run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CuentaRegresiva : MonoBehaviour
{
    public GameObject Rot1;
    public GameObject Rot2;
    /// <summary>
    /// Captured in Start so every wobble can settle back to the pose the object began with.
    /// </summary>
    private Quaternion rotInitial;

    public float TiempoEspera;
    public Text texto;

    public bool BotonDisponible = true;
    private bool Iniciar = true;

    private int conteo = 3;

    // Start is called before the first frame update
    void Start()
    {
        rotInitial = transform.localRotation;
    }

    void FixedUpdate()
    {
        // Iniciar is cleared at once so only one Shaky runs at a time; the coroutine sets it back
        // when it finishes.
        if (BotonDisponible && Iniciar)
        {
            StartCoroutine(Shaky());
            Iniciar = false;

        }
    }

    IEnumerator Shaky()
    {
        // At zero the label reads !GO! for 0.7 seconds and then the object is deactivated. In
        // Unity this also stops the coroutine, so the countdown ends here.
        if (conteo == 0)
        {
            texto.text = "!GO!";
            yield return new WaitForSeconds(0.7f);
            gameObject.SetActive(false);
        }
        else
        {
            texto.text = conteo.ToString();
        }
        conteo--;
        float amount = 0;
        for (int i = 0; i < 5; i++)
        {
            // Amount steps through 0.2, 0.4 and so on up to about 1.0 over five frames, so each
            // swing ends on its target rotation.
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
            // The ninth five-frame pass eases back to rotInitial, so one run lasts 45 frames
            // before the wait.
            transform.localRotation = Quaternion.Lerp(transform.localRotation, rotInitial, amount);
        }

        yield return new WaitForSeconds(0.7f);
        Iniciar = true;
    }
}
