/*
 * Walks a passenger along waypoint paths to board or leave. Awake records the starting local pose
 * and caches both waypoint lists. StepIn and StepOut set the animator state and tween along a
 * path, hiding Child when done. Reposition restores the recorded pose and shows Child again, ready
 * for another run.
 */
using UnityEngine;

public class Passenger : MonoBehaviour {

    public Transform PathGroup;
    public Transform outPathGroup;



    private Transform[] Path;
    private Transform[] stepOutPath;

    private Vector3 initPosition;

    private Vector3 initRotaion;
    public GameObject Child;
    public float StepoutDelay=1;
    public float StepInDelay = 0.6f;

    private Animator Anim;
    void Awake () {
        initPosition = transform.localPosition;
        initRotaion = transform.localRotation.eulerAngles;

        // Waypoints are the PathGroup children in sibling order, so reordering them in the
        // hierarchy reorders the walk.
        Path = new Transform[PathGroup.childCount];
        for (int i = 0; i < PathGroup.childCount; i++) {

            Path [i] = PathGroup.GetChild (i);
        }

      


          stepOutPath = new Transform[outPathGroup.childCount];
    

        for (int i = 0; i < outPathGroup.childCount; i++) {

            stepOutPath [i] = outPathGroup.GetChild (i);
        }

		Anim = Child.GetComponent<Animator> ();
		

    }



    void Update () {
		
	}

    public void StepIn()
    {

        Anim.SetInteger("CurAnim", 1);
        Anim.SetTrigger("Transit");
		// Walks the path linearly over 6 seconds after StepInDelay, facing along each segment,
		// then calls HideChild when the tween ends.
		iTween.MoveTo(this.gameObject, iTween.Hash("path", Path, "time", 6, "delay", StepInDelay, "orienttopath", true, "oncomplete", "HideChild", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
		Invoke ("triggerAnim", 1f);
    }

	void triggerAnim(){

	}

    public void StepOut()
    {

        Child.SetActive(true);
        Anim.SetInteger("CurAnim", 1);
        Anim.SetTrigger("Transit");
        // Snapping to the first waypoint keeps the passenger from sliding there from wherever the
        // last walk or Reposition left it.
        transform.position = stepOutPath[0].position;
        iTween.MoveTo(this.gameObject, iTween.Hash("path", stepOutPath, "time", 5, "delay", StepoutDelay, "orienttopath", true, "oncomplete", "HideChild", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));

    }

	public void showClose(){

	}

    public void HideChild()
    {

        Child.SetActive(false);
    }

    public void Reposition()
    {

        Anim.SetInteger("CurAnim", 0);
        Anim.SetTrigger("Transit");
        transform.localPosition = initPosition;

        transform.localRotation = Quaternion.Euler(initRotaion);
        Child.SetActive(true);
    }
}
