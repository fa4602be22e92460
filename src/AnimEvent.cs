/*
 * Relays animation-event calls to the controller: PrintEvent delays its movement, RevifyFloor
 * sends damage with true.
 */
using UnityEngine;

public class AnimEvent : MonoBehaviour
{
    public DualJoystickPlayerControllerBomb control;

    public void PrintEvent()
    {
        control.DelayMove();
    }
    public void RevifyFloor()
    {
        control.SendDamage(true);
    }
}
