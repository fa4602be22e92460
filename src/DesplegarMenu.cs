/*
 * Expands and collapses a fan of menu objects. Each one slides between the shared InitialPos and
 * its own OpenPos entry over ten frames, while SpriteRotar turns between the two Rotations
 * transforms. OpenOptions flips the stored state, which starts false, so the first call opens the
 * menu. When OcultarOtros is set, ObjOcultar is hidden while the menu is open, and collapsed
 * objects are deactivated unless NoOcultar is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DesplegarMenu : MonoBehaviour
{

    public GameObject InitialPos;
    public GameObject[] Objetos;
    public GameObject[] OpenPos;
    public Transform[] Rotations;
    public Transform SpriteRotar;
    bool stateBoton;
    public bool NoOcultar;

    [Header("Ocultar Otros")]
    public bool OcultarOtros;
    public GameObject ObjOcultar;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #region Funciones

    IEnumerator OpenMenu (bool state)
    {
        float amount = 0;
        
        // amount goes from 0.1 to about 1. Lerp runs between fixed endpoints and clamps t, so the
        // motion is linear and the tenth frame ends on the target.
        for (int i = 0; i < 10; i++)
        {
            amount += .1f;
            yield return null;            
            // The loop runs over OpenPos, so Objetos needs at least as many entries. With OpenPos
            // empty, nothing moves or toggles, ObjOcultar included.
            for (int a = 0; a < OpenPos.Length; a++)
            {
                if (state)
                {
                    if (OcultarOtros)
                    {
                        ObjOcultar.SetActive(false);
                    }

                    Objetos[a].SetActive(true);
                    Objetos[a].transform.position = Vector3.Lerp(InitialPos.transform.position, OpenPos[a].transform.position, amount);
                    SpriteRotar.rotation = Quaternion.Lerp(Rotations[0].transform.rotation, Rotations[1].rotation, amount);
                }
                else
                {
                    Objetos[a].transform.position = Vector3.Lerp(OpenPos[a].transform.position, InitialPos.transform.position, amount);
                    SpriteRotar.rotation = Quaternion.Lerp(Rotations[1].transform.rotation, Rotations[0].rotation, amount);

                    // Runs only on the final frame, after the objects have reached InitialPos.
                    if (i>= 9)
                    {
                        if (!NoOcultar)
                        {
                            Objetos[a].SetActive(false);
                        }

                        if (OcultarOtros)
                        {
                            ObjOcultar.SetActive(true);
                        }
                    }

                    
                }
            }
            
        }
    }

    public void OpenOptions()
    {
        stateBoton = !stateBoton;
        StartCoroutine(OpenMenu(stateBoton));
    }

    #endregion

}
