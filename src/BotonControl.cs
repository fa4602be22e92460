/*
 * Keeps this object on a chosen target every physics step. Setting a non-null target also calls
 * EquiparView on the CargarCatalogos of the object named CameraStore, and every call hides
 * Mensaje.
 */
using UnityEngine;

public class BotonControl : MonoBehaviour
{
    private GameObject Target;
    public GameObject Mensaje;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if(Target != null)
        {
            transform.position = Target.transform.position;
        }
    }

    public void SetPosButton(GameObject Pos)
    {
        Target = Pos;
        if(Target!= null)
        {
            GameObject.Find("CameraStore").GetComponent<CargarCatalogos>().EquiparView();
        }

        Mensaje.SetActive(false);
    }

    public GameObject GetObjectTrack()
    {
        if(Target != null)
        {
            return Target;
        }
        return null;
    }
}
