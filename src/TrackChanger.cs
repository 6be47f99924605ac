using UnityEngine;

public class TrackChanger : MonoBehaviour {

	private GameObject closestTrack;

	private GameObject closestRighttrack;

	private Tutorial _tut;

	public int level;

	public GameObject doulTrack;

	// Use this for initialization
	void Start () {

		_tut = (Tutorial) FindObjectOfType (typeof(Tutorial));

		level = PlayerPrefs.GetInt ("CurrentLevel");
	
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps doulTrack on the nearest dual track, so that the left and right buttons reach one.
		doulTrack = FindClosestTrack ();
	}

	/// <summary>
	/// Compares squared distances, so no square root is taken. The nearest "D"-tagged object is
	/// stored in closestTrack. With no tagged objects, it returns whatever that field held
	/// before, which is null at first.
	/// </summary>
	public GameObject FindClosestTrack (){
		GameObject[] tracks = GameObject.FindGameObjectsWithTag("D");
		float distance = Mathf.Infinity;
		Vector3 position = (transform.parent.transform.GetChild(0).transform).transform.position ;
		foreach (GameObject go in tracks) 
		{
			Vector3 diff =  go.transform.position - position;
			float curdistance = diff.sqrMagnitude;
			if (curdistance < distance) {
				closestTrack = go;
				distance = curdistance;
			}
		}
		return closestTrack;
	}

	public void left(){

		// With no doulTrack assigned, the button press does nothing.
		if (doulTrack == null) {
			return;
		}

		Debug.Log (doulTrack.name);
			doulTrack.GetComponent<TrackSwitcher> ().ChangeTrack (1);

	}



	public void right(){

		if (doulTrack == null) {
			return;
		}

		Debug.Log (doulTrack.name);
		doulTrack.GetComponent<TrackSwitcher> ().ChangeTrack (2);

	}
}
