using UnityEngine;

/// <summary>
/// The station's stopper, which lifts so that the train may go on.
/// </summary>
public class ParkingStoper : MonoBehaviour {

	private bool lift;
	private float angle;

	// Update is called once per frame
	void Update () {
		// Turns to 90 degrees about its z axis over a second.
		if (lift && angle < 90f) {
			angle = Mathf.Min (angle + 90f * Time.deltaTime, 90f);
			transform.localRotation = Quaternion.Euler (0, 0, angle);
		}
	}

	public void _startRotation(){
		lift = true;
	}
}
