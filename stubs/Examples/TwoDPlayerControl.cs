// Stand-in for the Touch Controls Kit example's player control: only the facing the gun reads.
using UnityEngine;

namespace Examples {
	public class TwoDPlayerControl : MonoBehaviour {
		public bool facingRight = true;
	}
}
