/*
 * Makes this object follow Target's position, rotation or both each physics step, snapping when
 * SinLerp is set and easing otherwise.
 */
using UnityEngine;

public class FollowPos : MonoBehaviour
{
    public bool SeguirRot;
    public bool SeguirPos;
    public bool SinLerp;
    public GameObject Target;
    public int vel = 1;

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (!SinLerp)
        {

            if (SeguirPos)
                transform.position = Vector3.Lerp(transform.position, Target.transform.position, Time.deltaTime * vel);
            if (SeguirRot)
                transform.rotation = Quaternion.Lerp(transform.rotation, Target.transform.rotation, Time.deltaTime * vel);
        }
        else
        {
            if (SeguirPos)
                transform.position = Target.transform.position;
            if (SeguirRot)
                transform.rotation = Target.transform.rotation;
        }
    }

}
