using UnityEngine;
using UnityEngine.UI;

public class MaxPlayers : MonoBehaviour
{
    /// <summary>
    /// Room capacity, read as Connect.m_InstanceMax.maxplayers when sizing portraits and closing
    /// rooms.
    /// </summary>
    public int maxplayers;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
