using UnityEngine;
using TouchControlsKit;

///<summary>
/// Camera orbital controller.
/// </summary>
public class OrbitCamera : MonoBehaviour
{
    public Transform target; //The target that will be followed

    public float distance = 5f; //The initial distance from the player
    public float xSpeed = 105f; //Horizontal mouse movement sensitivity
    public float ySpeed = 100f; //Vertical mouse movement sensitivity
    public float yMinLimit = -20f; //Vertical view minimum limit
    public float yMaxLimit = 80f; //Vertical view maximum limit
    public float distanceMin = .5f; //Maximum zoom in
    public float distanceMax = 15f; //Maximum zoom out

    private Rigidbody rigidbody;
    private float x = 0.0f;
    private float y = 0.0f;

    public Vector3 IniialValue = new Vector3(0, 0, 0);
    public Vector2 DiffValue = new Vector2(0f, 0f);

    public bool Scroller;//If user taps on LeftSide of the screen

    public Vector2 XYResets;

    private Vector3 tempLook;
    public float DummyTimer;

    public static OrbitCamera instance;
    public Vector3 Shake;
    private Vector3 temp;
    public bool TrainSelection;
    // Use this for initialization
    void Start()
    {
        instance = this;

        DiffValue = new Vector2(-0.05f, -0.1f);

        Vector3 angles = transform.localEulerAngles;
        x = angles.y;
        y = angles.x;


        XYResets = new Vector2(x, y);

        rigidbody = GetComponent<Rigidbody>();

        // Make the rigid body not change rotation
        if (rigidbody != null)
        {
            rigidbody.freezeRotation = true;
        }
    }


    public void ResetCam()
    {

        x = XYResets.x;
        y = XYResets.y;
        DummyTimer = 0;
        DiffValue = new Vector2(-0.05f, -0.1f);

    }


    void Update()
    {
    }

    void LateUpdate()
    {
        //Camera auto manipulation while moving

        if (GameManager.instance.Crashed)
        {

            DiffValue = new Vector2(-0.05f, 0f);
        }
        else
        {

            if (DummyTimer < 3)
            {

                DummyTimer += 0.1f;
                DiffValue = Vector2.Lerp(DiffValue, new Vector2(0, 0f), (.8f) * Time.deltaTime);
            }
            else
            {


                //Photo mode camera controls
                DiffValue = new Vector2(TCKInput.GetAxis("Touchpad", EAxisType.Horizontal), TCKInput.GetAxis("Touchpad", EAxisType.Vertical));

            }


        }




        if (target)
        {

            // Set the position of the camera on the x, y, z
            //Set the rotation of the camera
            x += DiffValue.x * xSpeed * distance * (0.05f);
            y += DiffValue.y * ySpeed * distance * (0.05f);
        }

        y = ClampAngle(y, yMinLimit, yMaxLimit);//Limit the y axis

        if (TrainSelection)
        {
            x = newClampAngle(x);
        }



        Quaternion rotation;

        if (!TrainSelection)
        {

            rotation = Quaternion.Euler(y, x, 0);

        }
        else
        {

            rotation = Quaternion.Euler(0, x, 0);
        }

        //Set the position of the camera at the correct distance	
        Vector3 tmp;

        if (TrainSelection)
        {

            tmp = -Vector3.forward * distance;
        }
        else
        {

            tmp = Vector3.forward * distance;
        }

        Vector3 position = rotation * tmp + target.localPosition + Shake;
        transform.localPosition = position;

        //Keeps the target in the middle(center of the screen)
        Vector3 relativePos = target.position - transform.position;
        transform.rotation = Quaternion.LookRotation(relativePos);
    }

    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

    public static float newClampAngle(float angle)
    {

        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;


        return Mathf.Clamp(angle, -15, 65);

    }


    private Vector3 ConvertToViewport(Vector3 MousePos)
    {
        Vector3 tempPos = new Vector3(MousePos.x / Screen.width, MousePos.y / Screen.height, 0f);
        return tempPos;
    }

}
