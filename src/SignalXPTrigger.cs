/*
 * Holds a single public reference to a Signal and has no behaviour.
 */
using UnityEngine;

public class SignalXPTrigger : MonoBehaviour {

	public Signal MySignal;

}
