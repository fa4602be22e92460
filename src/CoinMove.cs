/*
 * Slides the object toward a transform passed to SetPos over twenty frames, then deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinMove : MonoBehaviour
{
    GameObject target;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    IEnumerator Desplazarme()
    {
        float amount = 0;
        for (int i = 0; i < 20; i++) {
            yield return null;
            amount += 0.05f;
            // The fraction grows by 0.05 each frame up to about 1.0, so the last step lands on the
            // target.
            transform.position = Vector3.Lerp(transform.position, target.transform.position, amount);
        }
        gameObject.SetActive(false);

    }

    public void SetPos(Transform pos) {

        target = pos.gameObject;

        StartCoroutine(Desplazarme());
    }
}
