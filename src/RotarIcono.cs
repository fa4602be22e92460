using UnityEngine;

public class RotarIcono : MonoBehaviour {

    public float velocidad = 0.3f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns a fixed step each frame, so the spin speed follows the frame rate.
        transform.Rotate(Vector3.forward * velocidad);
	}
}
