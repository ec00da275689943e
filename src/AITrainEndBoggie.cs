/*
 * When this object passes a crossing trigger (CrosedTrigger type), it calls that trigger's
 * EnableSignal(false), which switches the trigger's signal to green.
 */
using UnityEngine;

public class AITrainEndBoggie : MonoBehaviour
{
    public AITrainEndBoggie()
    {
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<AITrigger>() && other.GetComponent<AITrigger>().TriggerType == TriggerType.CrosedTrigger)
        {
            other.GetComponent<AITrigger>().EnableSignal(false);
        }
    }
}
