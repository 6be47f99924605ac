using UnityEngine;

/// <summary>
/// On every track piece. Its station is child 0, its road crossing child 1 and its speed sign child 2.
/// </summary>
public class Stoper : MonoBehaviour {

	public bool stoper;
	public bool RoadCrossing;
	public bool speedLimit;
	public string TrainSpeedLimit;
	public int matNmber;
	public DriveType trainDrive = DriveType.none;
	public bool dualCurve;

	/// <summary>
	/// The sign materials for 10, 30, 40, 50, 60, 80, 100, 120 and any other limit.
	/// </summary>
	public Material[] signMaterials;

	private CarGameplay carGameplay;

	// Use this for initialization
	void Start () {
		carGameplay = (CarGameplay) FindObjectOfType (typeof(CarGameplay));
	}

	public void loadIngStopperSetUp(){

		transform.GetChild (0).gameObject.SetActive (stoper);
		transform.GetChild (1).gameObject.SetActive (RoadCrossing);

		// A curve entry can carry SP with no limit, so the sign goes with the limit text.
		bool hasLimit = !string.IsNullOrEmpty (TrainSpeedLimit);
		transform.GetChild (2).gameObject.SetActive (hasLimit);
		if (hasLimit) {
			transform.GetChild (2).GetComponent<Renderer> ().material = signMaterials [matNmber];
		}
	}

	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "Player" && !string.IsNullOrEmpty (TrainSpeedLimit)) {
			carGameplay.speedLimit = int.Parse (TrainSpeedLimit);
		}
	}
}
