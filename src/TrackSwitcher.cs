using UnityEngine;

/// <summary>
/// A dual track's points: child 0 is the left route, child 1 the right.
/// </summary>
public class TrackSwitcher : MonoBehaviour {

	/// <summary>
	/// 1 sets the left route, 2 the right.
	/// </summary>
	public void ChangeTrack(int side){
		transform.GetChild (0).gameObject.SetActive (side == 1);
		transform.GetChild (1).gameObject.SetActive (side == 2);
	}
}
