using UnityEngine;

public class BodyCollisions : MonoBehaviour
{
    public BodyCollisions()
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

    private void OnCollisionEnter(Collision other)
    {
        Debug.Log("Coll" + other.gameObject.name);
        // Only objects tagged AITrain start the crash; the collided train is recorded only when
        // its parent has a controller.
        if(other.gameObject.tag == "AITrain")
        {
            GameManager.instance.StartCoroutine("TrainCrash");
            if (other.transform.parent.GetComponent<AITrainController>())
            {
                GameManager.instance.AITrainCollided = other.transform.parent.gameObject;
            }
        }
    }
}
