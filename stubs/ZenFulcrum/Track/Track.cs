// Stand-in for the ZenFulcrum track package's Track: a straight piece from its position along its
// forward for Length, linked to the pieces before and after it, that pushes carts one way.
using UnityEngine;

namespace ZenFulcrum.Track {
	public class Track : MonoBehaviour {
		public class SpeedAndForce {
			public enum ActDirection { Forward, Backward }
			public ActDirection direction;
		}

		public float Length = 50;
		public int TrackIndex;
		public Track NextTrack, PrevTrack;
		public SpeedAndForce acceleration = new SpeedAndForce ();

		// The world point at pos along the piece, 0 its start and 1 its end.
		public Vector3 PointAt (float pos) => transform.position + transform.forward * (Length * pos);
	}
}
