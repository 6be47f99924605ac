using UnityEngine;

public class LoadTrain : MonoBehaviour {

	/// <summary>
	/// The table row of each level: level n builds row levelSuffle[n-1].
	/// </summary>
	public int[] levelSuffle;

	/// <summary>
	/// One train model a car.
	/// </summary>
	public GameObject[] trains;

	// Use this for initialization
	void Start () {

		// Only the car saved by the menu's Drive button is shown, car 1 when none is saved.
		int car = PlayerPrefs.GetInt ("car");
		if (car == 0) {
			car = 1;
		}
		for (int i = 0; i < trains.Length; i++) {
			trains [i].SetActive (i == car - 1);
		}
	}
}
