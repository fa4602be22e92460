/*
 * Moves and scales this object toward one of two marker objects. AbrirScoreAnim picks FinalPos for
 * true and InitialPos for false, and then a coroutine blends toward that marker over 40 frames
 * after a 0.3 second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AbrirScore : MonoBehaviour
{
    public GameObject InitialPos;
    public GameObject FinalPos;

    private GameObject PosTo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private IEnumerator IniciarAnimación()
    {
        yield return new WaitForSeconds(0.3f);
        float amount = 0;
        for (int i = 0; i < 40; i++)
        {
            // Amount rises by 0.025 each frame and reaches about 1 on the 40th step, so the final
            // blend lands on the marker.
            amount += 0.025f;
            yield return null;
            transform.position = Vector3.Lerp(transform.position, PosTo.transform.position, amount);
            transform.localScale = Vector3.Lerp(transform.localScale, PosTo.transform.localScale, amount);
        }
    }

    public void AbrirScoreAnim(bool state)
    {
        if (state)
        {
            PosTo = FinalPos;
        }
        else
        {
            PosTo = InitialPos;
        }

        StartCoroutine(IniciarAnimación());
    }
}
