/*
 * Reacts to any collision by logging the other object's name, vibrating the handheld and
 * activating UI_2.
 */
using UnityEngine;

public class track_end : MonoBehaviour {

	private bool ispartical;
	public GameObject UI_2;
	// Use this for initialization
	void Start () {
		ispartical = false;
	}

	void OnCollisionEnter(Collision collision)
	{
		print("rowan" + collision.gameObject.name);
		Handheld.Vibrate ();
        UI_2.SetActive(true);
	}
}
