/*
 * Keeps a bone object on a target each physics step while active, so the laser reaches it.
 * ActivarLaser sets the target and the on/off state, and in attack mode it freezes the target.
 */
using UnityEngine;

public class LaserDistance : MonoBehaviour {

    public GameObject BoneObj;
    public bool IniciarLaser;
    public Transform BackPos;
    GameObject Target;

	void Start () {
		
        if (BoneObj!=null)
        {
            BoneObj.transform.position = BackPos.transform.position;
        }
	}

	void FixedUpdate () {
		if (IniciarLaser && BoneObj!=null)
        {
            // A missing or destroyed target throws here, and the catch leaves the bone where it
            // was.
            try
            {
                BoneObj.transform.position = Target.transform.position;
            }catch(System.Exception)
            {

            }
        }
	}

    public void ActivarLaser(GameObject laser,bool state,bool atacar)
    {
        if (atacar)
        {
            // Checks which controller type exists in the scene, then freezes through that type of
            // component on the target itself.
            if (FindObjectOfType<DualJoystickPlayerController>()!=null)
            {
                laser.GetComponent<DualJoystickPlayerController>().CongelarPlayer();
            }else if (FindObjectOfType<DualJoystickPlayerControllerBomb>()!=null)
            {
                laser.GetComponent<DualJoystickPlayerControllerBomb>().CongelarPlayer();
            }
           
            
        }
        
        Target = laser;
        IniciarLaser = state;
    }

    
}
