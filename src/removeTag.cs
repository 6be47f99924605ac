using UnityEngine;

/// <summary>
/// On the train's body: the body's speed in m/s, from which TrainSpeedControl sets the engine's pitch.
/// </summary>
public class removeTag : MonoBehaviour {

	public static float engineSpeed;

	// Update is called once per frame
	void Update () {
		engineSpeed = GetComponent<Rigidbody> ().velocity.magnitude;
	}
}
