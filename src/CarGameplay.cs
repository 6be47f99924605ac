using UnityEngine;

/// <summary>
/// The level's controller, on the train's child 4: builds the level, drives the train, counts the
/// stations and the speed cuts, and ends the level.
/// </summary>
public class CarGameplay : MonoBehaviour {

	[HideInInspector]
	public GameObject MainPlayer;

	public static bool GameStart;

	public int currentlevel;

	// km/h
	public float speed;
	public float speedLimit = 120f;

	private float brakeLevel;
	private int totalStations;
	private int stationsDone;
	private int cutscore;
	private bool overLimit;
	private float startTime;

	private UIHandler uiHandler;
	private ScoreManager scoreManager;
	private TrainSpeedControl speedControl;

	// Use this for initialization
	void Start () {

		MainPlayer = transform.parent.GetChild (0).gameObject;
		currentlevel = PlayerPrefs.GetInt ("CurrentLevel");

		GetComponent<loadGameBg> ().loadTrack ();
		totalStations = FindObjectsOfType (typeof(ParkingTrigger)).Length;

		uiHandler = (UIHandler) FindObjectOfType (typeof(UIHandler));
		scoreManager = (ScoreManager) FindObjectOfType (typeof(ScoreManager));
		speedControl = (TrainSpeedControl) FindObjectOfType (typeof(TrainSpeedControl));

		uiHandler.findGameObject ();
		uiHandler.updateStatus (currentlevel, totalStations);
		uiHandler.panel (new int[]{ 0 });
		uiHandler.gameControll (1);

		((audioManager) FindObjectOfType (typeof(audioManager))).addSoundToScene ();

		scoreManager.increaseScore = true;
		startTime = Time.time;
		GameStart = true;
	}

	// Update is called once per frame
	void Update () {

		if (!GameStart) {
			return;
		}

		// The slider's full 4 gives 120 km/h, and a full brake takes the target down to 0.
		speed = Mathf.Lerp (speed, speedControl.speed * 30f * (1f - brakeLevel), Time.deltaTime);
		MainPlayer.transform.GetChild (2).GetComponent<Rigidbody> ().velocity = MainPlayer.transform.forward * (speed / 3.6f);

		// Each time the speed goes over the limit counts one cut.
		bool over = (int)speed > (int)speedLimit;
		if (over && !overLimit) {
			cutscore++;
		}
		overLimit = over;
	}

	public void TrainBrake (float level) {
		brakeLevel = level;
	}

	public void stopCompleted () {

		stationsDone++;
		uiHandler.updateStatus (currentlevel, totalStations - stationsDone);

		if (stationsDone >= totalStations) {
			levelEndStatus (1);
		}
	}

	/// <summary>
	/// 1 while the platform camera shows a stop hides the driving controls; 2 and 3, with the train
	/// camera back, show them again.
	/// </summary>
	public void plateformCamState (int state) {
		uiHandler.gameControll ((state == 1) ? 0 : 1);
	}

	/// <summary>
	/// 1 the level is complete, 0 it failed.
	/// </summary>
	public void levelEndStatus (int status) {

		if (!GameStart) {
			return;
		}

		GameStart = false;
		scoreManager.increaseScore = false;
		uiHandler.gameControll (0);
		uiHandler.panel (new int[]{ (status == 1) ? 1 : 2 });

		scoreManager.saveScore ((status == 1) ? 1 : 2, stationsDone, (int)(Time.time - startTime), cutscore);

		if (status == 1 && currentlevel < GetComponent<LoadTrain> ().levelSuffle.Length) {
			PlayerPrefs.SetInt ("CurrentLevel", currentlevel + 1);
		}
	}
}
