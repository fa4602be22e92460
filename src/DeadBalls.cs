using UnityEngine;
using UnityEngine.UI;

public class DeadBalls : MonoBehaviour {

	public int IDpos;
	public BallControl ballC;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void OnTriggerEnter(Collider col){
		if (col.gameObject.name == "Ball1" || col.gameObject.name == "Ball2" || col.gameObject.name == "Ball3" || col.gameObject.name == "Ball4") {
			// Only the master client reports a dead ball, so each ball leaving play is handled
			// once, not once per client.
			if(PhotonNetwork.isMasterClient){
				ballC.DeadBallObj(col.gameObject,IDpos); //en BallControl.cs
			}

		}



	}
}
