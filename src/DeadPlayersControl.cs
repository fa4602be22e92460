using UnityEngine;

/// <summary>
/// Has no behaviour; only Unity's empty Start and Update callbacks.
/// </summary>
public class DeadPlayersControl : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
