using UnityEngine;

public class FloorRestore : MonoBehaviour
{

    public GameObject Principal;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    /// <summary>
    /// Returns Principal as assigned in the inspector.
    /// </summary>
    public GameObject GetPrincipal()
    {
        return Principal;
    }
}
