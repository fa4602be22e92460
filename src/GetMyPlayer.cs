using UnityEngine;

public class GetMyPlayer : MonoBehaviour
{

    public DualJoystickPlayerControllerBomb player;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Returns the player assigned in the inspector.
    /// </summary>
    public DualJoystickPlayerControllerBomb GetMyPlayerDuajJoystick()
    {
        return player;
    }
}
