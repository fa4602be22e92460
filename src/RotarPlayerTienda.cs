/*
 * Spins its object about the up axis by vel degrees each physics step.
 */
using UnityEngine;

public class RotarPlayerTienda : MonoBehaviour {
    public int vel;
	// Use this for initialization
	void Start () {
        
	}
	
	void FixedUpdate () {
        transform.Rotate(Vector3.up * vel);
	}
}
