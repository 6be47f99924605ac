/*
 * Cycles through an array of cameras, keeping only one camera and its AudioListener enabled, and
 * swaps between two child objects under the player's first child depending on whether camera index
 * 1 is active. The other methods switch all cameras off, or restore the one that drivercam last
 * chose, through activeCamera.
 */
using UnityEngine;

public class CameraSwitcher : MonoBehaviour {

	public Camera[] GameCamera;

	[HideInInspector]
	public int activeCamera = 1;

	private CarGameplay gameplay;

	// Use this for initialization
	void Start () {
		gameplay = GetComponent<CarGameplay> ();
		// Starts on camera index 1, which selects child 0 in drivercam.
		activeCamera = 1;
	}

	public void drivercam(){
		// Wraps around: with three cameras, the index goes 1, 2, 0, 1.
		activeCamera = (activeCamera + 1) % GameCamera.Length;
		for (int i = 0; i < GameCamera.Length; i++) {
			if (i == activeCamera) {
				GameCamera [i].GetComponent<AudioListener> ().enabled = GameCamera [i].enabled = true;
			} else {
				GameCamera [i].GetComponent<AudioListener> ().enabled = GameCamera [i].enabled = false;
			}

			// Index 1 shows child 0 and hides child 1. Any other index does the reverse.
			if (activeCamera == 1) {
				gameplay.MainPlayer.transform.GetChild (0).transform.GetChild (1).gameObject.SetActive (false);
				gameplay.MainPlayer.transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (true);
			} else {
				gameplay.MainPlayer.transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (false);
				gameplay.MainPlayer.transform.GetChild (0).transform.GetChild (1).gameObject.SetActive (true);
			}
		}
	}
	

	public void offTrainCamera(){
		for (int i = 0; i < GameCamera.Length; i++) {
			if (GameCamera [i].enabled) {
				GameCamera [i].enabled = GameCamera [i].GetComponent<AudioListener> ().enabled = false;
			}
		}
	}

	public void onTrainCamera(){

		// Reuses the index kept by drivercam, so calling offTrainCamera and then this one restores
		// the same view.
		GameCamera [activeCamera].enabled = GameCamera [activeCamera].GetComponent<AudioListener> ().enabled = true;
	}

	public void CameraAndAudioListenerState(Camera cam,bool camState){

		cam.enabled = cam.GetComponent<AudioListener> ().enabled = camState; 
	}

}
