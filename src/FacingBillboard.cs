/*
 * Turns this object every physics step to face the assigned camera object's position.
 */
using UnityEngine;

public class FacingBillboard : MonoBehaviour
{
    public GameObject camara;
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        transform.LookAt(camara.transform.position);
    }


}
