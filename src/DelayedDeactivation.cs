/*
 * When the object starts, this waits delay seconds and then deactivates its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class DelayedDeactivation : MonoBehaviour
{
    public float delay = 2f;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(false);
    }
}
