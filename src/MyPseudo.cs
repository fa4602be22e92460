using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// My pseudo.
/// </summary>
public class MyPseudo : MonoBehaviour
{
    /// <summary>
    /// The pseudo.
    /// </summary>
    public string pseudo;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
