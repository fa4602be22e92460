/*
 * Assigns numeric IDs to player objects in a networked scene. Start caches the four spawn points
 * under "Players", then only the Photon master client hands each "GameController"-tagged object an
 * ID.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GenerarIDPlayers : MonoBehaviour {

	private GameObject[] posicionesPlayers;
	private bool instanciados;
	public bool JetPackEscena;
	private GameObject playersPos;
	private GameObject[] idObjects;

    // Use this for initialization
    void Start () {
		playersPos = GameObject.Find ("Players").gameObject;
		posicionesPlayers = new GameObject[4];
		// The children named "1" to "4" must exist under "Players", or Start throws.
		posicionesPlayers [0] = playersPos.transform.Find ("1").gameObject;
		posicionesPlayers [1] = playersPos.transform.Find ("2").gameObject;
		posicionesPlayers [2] = playersPos.transform.Find ("3").gameObject;
		posicionesPlayers [3] = playersPos.transform.Find ("4").gameObject;

		idObjects = GameObject.FindGameObjectsWithTag ("GameController");
		if (PhotonNetwork.isMasterClient) {
			for (int x = 0; x < idObjects.Length; x++) {
				// IDs start at 1 and follow the order of the array FindGameObjectsWithTag
				// returned, so three tagged objects get 1, 2 and 3.
				idObjects[x].GetComponent<PlayerIdPos> ().UpdateID (x+1); //id n enviado a PlayerIdPos.cs
				Debug.Log ("ID enviado: " + (x+1).ToString());
			}
			instanciados = true;
		}
    }

	void FixedUpdate(){
	}

	// Update is called once per frame
	void Update () {
	
	}
}
