using UnityEngine;
using UnityEngine.UI;

public class MyLevel : MonoBehaviour
{
    /// <summary>
    /// The local player's level, sent through ClickMenuMain.m_InstanceLevel when joining the room
    /// list.
    /// </summary>
    public string level;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
