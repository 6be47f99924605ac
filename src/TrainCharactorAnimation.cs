using UnityEngine;

public class TrainCharactorAnimation : MonoBehaviour {

	/// <summary>
	/// The passengers walking to the train.
	/// </summary>
	public GameObject passengers;

	public void activeAnimation(){
		passengers.SetActive (true);
	}

	public void deactiveAnimation(){
		passengers.SetActive (false);
	}
}
