using UnityEngine;

public class DestroyMe : MonoBehaviour
{
    public GameObject Target;
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}


    /// <summary>
    /// Destroys Target's whole GameObject; Target must be assigned.
    /// </summary>
    public void DestroyMyObject ()
    {
        Object.Destroy(Target.gameObject);
    }
}
