/*
 * Checks the camera rig and the 2D gun in play: ChangeCamera cycling four cameras, touch orbit and
 * pinch zoom of OrbitCam, the Q shake settling back, and rockets fired either way. Every test
 * drives the game with Do commands and then reads objects found by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraTests : Play {
	static Transform OrbitCam => Find ("OrbitCam").transform;

	[Fact]
	public void ChangeCameraCyclesTheFourCameras () {
		Board (3);
		// Each click must make the next name the main camera and leave exactly one of
		// CameraManager's cameras active.
		foreach (string camera in new[] { "CabCam", "SideCam", "TopCam", "OrbitCam" }) {
			Do ("click GameManager ChangeCamera");
			Assert.Equal (camera, UnityEngine.Camera.main.name);
			Assert.Single (CameraManager.instance.Cameras, c => c.activeSelf);
		}
	}

	[Fact]
	public void TheTouchpadOrbitsTheCameraOnceSettled () {
		Board (3);
		Do ("wait 1");
		Vector3 before = OrbitCam.position;
		Do ("touch 900 300 20 0", "wait 0.3", "touch");
		Vector3 turned = OrbitCam.position;
		// These != and == go through Vector3's tolerance, so float noise under 1e-5 still counts
		// as no movement.
		Assert.True (turned != before);
		Do ("wait 0.3");
		Assert.True (OrbitCam.position == turned);
	}

	[Fact]
	public void PinchingZoomsWithinItsBoundsWithTheTouchpadOff () {
		Board (3);
		Do ("touch 600 300 -10 0 700 300 10 0", "wait 1");
		Assert.Equal (4, OrbitCamera.instance.distance);
		Assert.False (Find ("Touchpad").GetComponent<TouchControlsKit.TCKTouchpad> ().isActive);
		Do ("touch 600 300 10 0 700 300 -10 0", "wait 2");
		Assert.Equal (30, OrbitCamera.instance.distance);
		// The touchpad is active again only after this bare touch, so the pinch keeps it off while
		// it is held.
		Do ("touch");
		Assert.True (Find ("Touchpad").GetComponent<TouchControlsKit.TCKTouchpad> ().isActive);
	}

	[Fact]
	public void QShakesTheMainCameraWhichSettlesBack () {
		Board (3);
		Do ("click GameManager ChangeCamera", "wait 0.5");
		Transform cab = Find ("CabCam").transform;
		Vector3 rest = cab.localPosition;
		Do ("key Q");
		Assert.True (cab.localPosition != rest);
		// By 1.1 s after Q, the cab camera must be back at the rest position taken before the
		// shake.
		Do ("wait 1.1");
		Assert.True (cab.localPosition == rest);
	}

	[Fact]
	public void TheGunFiresRocketsTheWayThePlayerFaces () {
		Do ("scene TwoD", "press shootButton");
		Assert.Contains ("Shoot", Find ("Player").GetComponent<Animator> ().Triggers);
		Rigidbody2D rocket = Find ("Rocket(Clone)").GetComponent<Rigidbody2D> ();
		Assert.Equal (20, rocket.velocity.x);
		Do ("wait 0.5");
		Assert.True (rocket.transform.position.x > 5);
		Do ("wait 0.3");
		// A destroyed object counts as false here, so the rocket must be gone within 0.8 s of
		// firing.
		Assert.False (rocket.gameObject);
		Find ("Player").GetComponent<Examples.TwoDPlayerControl> ().facingRight = false;
		Do ("press shootButton", "wait 0.1");
		rocket = Find ("Rocket(Clone)").GetComponent<Rigidbody2D> ();
		Assert.Equal (-20, rocket.velocity.x);
		Assert.Equal (180, rocket.transform.eulerAngles.z, 3);
		Assert.True (rocket.transform.position.x < 1);
	}
}
