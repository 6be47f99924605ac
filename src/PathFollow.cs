using UnityEngine;

/// <summary>
/// Drives a road vehicle along its path points, the children of its parent's child 0, and round
/// again. A crash disables it.
/// </summary>
public class PathFollow : MonoBehaviour {

	public float speed = 5f;
	public int currentPoint;

	// Update is called once per frame
	void Update () {
		Transform path = transform.parent.GetChild (0);
		Vector3 target = path.GetChild (currentPoint).position;
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		if ((transform.position - target).sqrMagnitude < 0.0001f) {
			currentPoint = (currentPoint + 1) % path.childCount;
		}
	}
}
