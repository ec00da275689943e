/*
 * Fires a rocket when the touch-control shootButton is pressed, choosing the direction from the
 * player's facing. Awake caches the Animator and TwoDPlayerControl from the transform root. Each
 * press triggers the Shoot animation and spawns a copy of rocket at this transform, moving
 * horizontally at speed.
 */
using UnityEngine;
using TouchControlsKit;

namespace Examples
{
	public class TwoDGun : MonoBehaviour
	{
		public Rigidbody2D rocket;
		public float speed = 20f;
		
		private TwoDPlayerControl playerCtrl;
		private Animator anim;
		
		void Awake ()
		{
			anim = transform.root.gameObject.GetComponent<Animator>();
			playerCtrl = transform.root.GetComponent<TwoDPlayerControl>();
		}
		
		void Update ()
		{
			if(TCKInput.GetAction("shootButton", EActionEvent.Down)) 
			{
				anim.SetTrigger("Shoot");
				
				if (playerCtrl.facingRight)
				{
					Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(Vector3.zero));
					bulletInstance.velocity = new Vector2(speed, 0f);
				}
				else
				{
					// Facing left, the copy is rotated 180 degrees about z so it points left, and
					// its velocity is negated: speed 20 gives (-20, 0).
					Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0f, 0f, 180f)));
					bulletInstance.velocity = new Vector2(-speed, 0f);
				}
			}
		}
	}
}
