/*
 * Starting from when the object starts, this waits delay seconds and then switches on every object
 * in targets, once.
 */
using UnityEngine;
using System.Collections;

public class TheGreatActivator : MonoBehaviour
{
    public GameObject[] targets;
    public float delay = 2.5f;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);

        foreach (var g in targets)
        {
            g.SetActive(true);
        }
    }
}
