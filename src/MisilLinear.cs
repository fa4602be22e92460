/*
 * Flies a missile from where SetDestination was called toward a destination object. It loads a
 * model prefab the first time. Each physics step, amount1 eases toward three times amount, and the
 * missile sits at that fraction of the way from its start point. amount only grows by 0.1 per
 * IncrementAmount call, so the missile advances in stages.
 */
using UnityEngine;

public class MisilLinear : MonoBehaviour {

    bool Iniciar;
    GameObject destination;
    int GameType;

    public GameObject TestTarget;
    public bool test;
    bool testinitialized;
    bool MisilLoaded;
    [Header("Misil")]
    public Transform Rotor;
    bool LookPlayer;
    public float amount;
    Vector3 initialpos;
    float amount1;

    public GameObject MisilPos;
    public GameObject[] Misiles;

	void Start () {
		
	}
	
	void FixedUpdate () {

        // Test mode aims once at TestTarget with game type 1 and model 0.
        if (test && testinitialized==false)
        {
            SetDestination(TestTarget, 1,0);
            testinitialized = true;

        }

        if (LookPlayer)
        {
            // Vector3.Lerp clamps t to 0..1. After four calls, amount is 0.4 and amount1 heads for
            // 1.2, so the missile settles on the destination.
            amount1 = Mathf.Lerp(amount1, amount*3.0f, Time.deltaTime*2.0f);
            Rotor.transform.LookAt(destination.transform.position);
            transform.position = Vector3.Lerp(initialpos, destination.transform.position, amount1);
        }
	}

    public void SetDestination(GameObject pos,int TypeGame,int index)
    {
        LoadMisilModel(index);

        initialpos = transform.position;
        amount1 = 0.0f;
        amount = 0;
        destination = pos;
        GameType = TypeGame;
        LookPlayer = true;
    }

    public void IncrementAmount(bool state)
    {
        amount += 0.1f;

        if (state)
        {
            // The game type picks which controller receives SetTipodeAtaque, and test mode skips
            // that call.
            if (GameType==0 && test == false)
            {
                destination.GetComponent<DualJoystickPlayerController>().SetTipodeAtaque(0);
            }else if ( GameType == 1 && test == false)
            {
                destination.GetComponent<DualJoystickPlayerControllerBomb>().SetTipodeAtaque(1);
            }else if (GameType == 10 && test == false)
            {
                destination.GetComponent<DualJoystickPlayerControllerBomb>().SetTipodeAtaque(10);
            }

            // If spawning the explosion throws, the missile is hidden instead.
            try {

                Instantiate(Resources.Load("Misil/ExplosionMisil"), transform.position, Quaternion.identity);
            }catch(System.Exception)
            {
                gameObject.SetActive(false);
            }
         
        }
    }

   public void LoadMisilModel(int MisilIndex)
    {
        // MisilLoaded makes only the first call instantiate a model, so later indices are ignored.
        if (MisilLoaded==false)
        {
            Debug.Log("cargando misil: posición misil " + MisilIndex);

            MisilLoaded = true;

            GameObject go = Instantiate(Misiles[MisilIndex], MisilPos.transform.position, MisilPos.transform.rotation);
            Debug.Log("Misil Cargado");

            // The model is reparented to MisilPos at its local origin with unit scale.
            go.transform.SetParent(MisilPos.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }


        
    }

}
