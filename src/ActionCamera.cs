using UnityEngine;

public class ActionCamera : MonoBehaviour
{
    /// <summary>
    /// Waypoints for the cinematic path, kept in inspector order.
    /// </summary>
    public Transform[] OpenActionPath;

    public ActionCamera()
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
}
