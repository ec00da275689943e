/*
 * Destroys its object once 0.75 seconds of scaled game time have passed.
 */
using UnityEngine;

public class rocketLifetime : MonoBehaviour {

	private float lifeTime;

	void Update () {
		lifeTime += Time.deltaTime;
		if(lifeTime > 0.75f)
		{
			Destroy(gameObject);
		}
	}
}
