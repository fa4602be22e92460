using UnityEngine;

/// <summary>
/// Camara del JetPack (va en "PivotCamera").
/// </summary>
public class CamPos : MonoBehaviour
{
    /// <summary>
    /// Toma la posicion y rotacion de "Players/id/cam".
    /// </summary>
    public void SetJetPackCam(int id)
    {
        Transform cam = GameObject.Find("Players").transform.Find(id.ToString()).Find("cam");
        transform.position = cam.position;
        transform.rotation = cam.rotation;
    }
}
