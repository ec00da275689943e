/*
 * Runs a group of TrackCart components as one train. Start collects the carts and gives each a
 * back-reference. StartTrain and StopTrain then set Active and Accel together and stabilize or
 * hard-stop every cart.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class AITrainController : MonoBehaviour
{
    public bool Active = false;

    public float Accel;

    public TrackCart[] AllCarts;

    public AITrainController()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any array assigned in the inspector with the carts found on this object and its
        // children.
        AllCarts = GetComponentsInChildren<TrackCart>();
        for (int i = 0; i < AllCarts.Length; i++)
        {
            AllCarts[i].AITrainCont = this;
        } 
    }
     
    // Update is called once per frame
    void Update()
    {

    }

    public void StartTrain()
    {
        Active = true;
        Accel = 1;

        for (int i = 0; i < AllCarts.Length; i++)
        {
            AllCarts[i].Stabilize();
        }
    }

    public void StopTrain()
    {
        Debug.Log("StopAITrain");
        Active = false;
        Accel = 0;

        for (int i = 0; i < AllCarts.Length; i++)
        {
            AllCarts[i].HardSTop();
        }
    }
}
