using UnityEngine;

public class AITrigger : MonoBehaviour
{
    public GameObject AITrain;
    public TriggerType TriggerType;
    public Signal SignalObj;
    public bool NoSignal = false;

    public AITrigger()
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

    /// <summary>
    /// Starting the referenced train also turns this trigger's signal red, unless it has none.
    /// </summary>
    public void StartAITrain()
    {
        AITrain.GetComponent<AITrainController>().StartTrain();

        if (!NoSignal)
            SignalObj.RedSignal();
    }

    public void StopTrain()
    {
        AITrain.GetComponent<AITrainController>().StopTrain();
    }

    /// <summary>
    /// True shows red and false shows green; SignalObj must be assigned.
    /// </summary>
    public void EnableSignal(bool show)
    {
        if (show)
            SignalObj.RedSignal();
        else
            SignalObj.GreeenSignal();
    }
}
