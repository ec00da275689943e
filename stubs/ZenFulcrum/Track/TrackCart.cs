// Stand-in for the ZenFulcrum track package's TrackCart: each frame the cart's controller pushes it
// the way its track's acceleration points, drag slows it, and it runs on along the linked tracks,
// stopping where none is linked. Its speed is its Rigidbody's velocity when it has one.
using UnityEngine;

namespace ZenFulcrum.Track {
	public class TrackCart : MonoBehaviour {
		public const float Force = 4, Drag = 0.2f;

		public TrainController TrainCont;
		public AITrainController AITrainCont;
		public Track CurrentTrack;
		public float CurPos;
		float speed;
		bool held;

		void Awake () {
			Follow ();
		}

		void Update () {
			if (!held) {
				float accel = TrainCont ? TrainCont.Accel : AITrainCont ? AITrainCont.Accel : 0;
				float push = CurrentTrack.acceleration.direction == Track.SpeedAndForce.ActDirection.Forward ? accel : -accel;
				speed += (push * Force - speed * Drag) * Time.deltaTime;
				Move (speed * Time.deltaTime);
			}
			Follow ();
		}

		void Move (float distance) {
			CurPos += distance / CurrentTrack.Length;
			while (CurPos > 1 && CurrentTrack.NextTrack) {
				CurPos = (CurPos - 1) * CurrentTrack.Length / CurrentTrack.NextTrack.Length;
				CurrentTrack = CurrentTrack.NextTrack;
			}
			while (CurPos < 0 && CurrentTrack.PrevTrack) {
				float length = CurrentTrack.Length;
				CurrentTrack = CurrentTrack.PrevTrack;
				CurPos = 1 + CurPos * length / CurrentTrack.Length;
			}
			if (CurPos > 1 || CurPos < 0) {
				CurPos = Mathf.Clamp01 (CurPos);
				speed = 0;
			}
		}

		void Follow () {
			transform.position = CurrentTrack.PointAt (CurPos);
			transform.rotation = CurrentTrack.transform.rotation;
			Rigidbody body = GetComponent<Rigidbody> ();
			if (body) {
				body.velocity = transform.forward * speed;
			}
		}

		// Takes force m/s of speed off each second.
		public void ApplyBrakes (float force) {
			speed = Mathf.MoveTowards (speed, 0, force * Time.deltaTime);
		}

		// Stops the cart and holds it until MoveNow or Stabilize.
		public void HardSTop () {
			speed = 0;
			held = true;
		}

		public void MoveNow () {
			held = false;
		}

		// Sets the cart upright and still where it stands.
		public void ResetCart () {
			speed = 0;
			Follow ();
		}

		public void Stabilize () {
			held = false;
		}
	}
}
