/*
 * Moves an animated character back and forth between Pos1 and Pos2 only when curAnim is above 0,
 * after setting that animator state through Invoke; with curAnim 0 it stays still.
 */
using UnityEngine;

public class Patrol : MonoBehaviour {

    public Vector3 Target;

    public Transform Pos1;
    public Transform Pos2;

    public float Speed = 1;

    Animator MyAnimator;

    public int curAnim = 0;//2 for climb, 3 for explosion, 4 for wove
	// Use this for initialization
	void Start () {

        Target = Pos2.transform.position;

		if(curAnim>0)
		Invoke ("addDelay", 0f);
    }
	void addDelay(){

		GetComponent<Animator>().SetInteger("CurAnim", curAnim);
		GetComponent<Animator>().SetTrigger("Transit");
	}

    
    void Update () {
		if(curAnim>0){
        transform.position = Vector3.MoveTowards(transform.position, Target, Time.deltaTime * Speed);
        transform.LookAt(Target);
        // The swap fires within 3 units, so the walker turns before reaching the end; comparing
        // against Pos1 picks the other end.
        if (Vector3.Distance(transform.position, Target) < 3)
        {

            if (Target == Pos1.position)
            {
                Target = Pos2.position;
            }

            else
            {
                Target = Pos1.position;
            }

        }
		}
    }
}
