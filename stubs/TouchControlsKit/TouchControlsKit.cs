// Stand-in for the Touch Controls Kit package: a touchpad's axes follow the first touch's movement
// while it is active, and the host presses the action buttons.
using System.Collections.Generic;
using UnityEngine;

namespace TouchControlsKit {
	public enum EAxisType { Horizontal, Vertical }

	public enum EActionEvent { Down }

	public class TCKTouchpad : MonoBehaviour {
		public bool isActive = true;
		public float sensitivity = 0.02f;
	}

	public static class TCKInput {
		// The actions the host presses for the frame it runs.
		public static readonly HashSet<string> Pressed = new HashSet<string> ();

		public static float GetAxis (string name, EAxisType axis) {
			GameObject pad = GameObject.Find (name);
			TCKTouchpad touchpad = pad ? pad.GetComponent<TCKTouchpad> () : null;
			if (!touchpad || !touchpad.isActive || Input.touchCount == 0) {
				return 0;
			}
			Vector2 delta = Input.GetTouch (0).deltaPosition;
			return (axis == EAxisType.Horizontal ? delta.x : delta.y) * touchpad.sensitivity;
		}

		public static bool GetAction (string name, EActionEvent e) => Pressed.Contains (name);
	}
}
