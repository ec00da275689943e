/*
 * Stops a train when this object's collider enters a stop trigger; the AITrigger component on the
 * other collider names which train's AITrainController is halted.
 */
using UnityEngine;

public class AIEngine : MonoBehaviour
{
    public AIEngine()
    {
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<AITrigger>())
        {
            if (other.GetComponent<AITrigger>().TriggerType == TriggerType.StopTrigger)
            {
                Debug.Log("StopAITrain22");
                // The train halted is whichever object the trigger references, not necessarily the
                // one carrying this component.
                other.GetComponent<AITrigger>().AITrain.GetComponent<AITrainController>().StopTrain();
            }
            else if (other.GetComponent<AITrigger>().TriggerType == TriggerType.StopTrigger)
            {
                other.GetComponent<AITrigger>().StopTrain();
            }
        }
    }
}
