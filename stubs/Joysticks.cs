// Stand-in for the touch-joystick asset (LeftJoystick, RightJoystick) and the CnControls
// namespace: GetInputDirection returns the direction the host set.
using UnityEngine;

namespace CnControls { }

public class LeftJoystick : MonoBehaviour
{
    public Vector3 direction;
    public Vector3 GetInputDirection() { return direction; }
}

public class RightJoystick : MonoBehaviour
{
    public Vector3 direction;
    public Vector3 GetInputDirection() { return direction; }
}
