/*
 * Switches a signal between red and green by setting SignalOn, swapping which light object is
 * active and firing the gate Animator's "Close" or "Open" trigger.
 */
using UnityEngine;

public class Signal : MonoBehaviour {

	public GameObject RedLight,GreenLight;
	public Animator SignalGate;
	
	/// <summary>
	/// True while red.
	/// </summary>
	public bool SignalOn;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void RedSignal()
	{
		SignalOn = true;
		RedLight.SetActive(true);
		GreenLight.SetActive(false);
		
		SignalGate.SetTrigger("Close");
	}

	public void GreeenSignal()
	{
		SignalOn = false;
		RedLight.SetActive(false);
		GreenLight.SetActive(true);

		SignalGate.SetTrigger("Open");
	}
}
