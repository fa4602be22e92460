using UnityEngine;
using UnityEngine.UI;

public class ModParty : MonoBehaviour
{
    /// <summary>
    /// Game mode index read as Connect.m_InstanceMod.modparty. Values 0, 1 and 2 select the mode
    /// title.
    /// </summary>
    public int modparty;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
