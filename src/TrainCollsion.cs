using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TrainCollsion : MonoBehaviour {

	private GameObject collisionsprite;   

	public Transform COM;

	private GameObject particalobject;      // collision partical effect //

	private bool ispartical;				// bool variable to handle partical effect //

	private CarGameplay traincontroller;

	private Tutorial _tut;

	public bool TapHintShown;

	// Use this for initialization
	void Start () {

		TapHintShown = false;

		ispartical = false;

		traincontroller = (CarGameplay) FindObjectOfType (typeof(CarGameplay));

		_tut = (Tutorial) FindObjectOfType (typeof(Tutorial));

		// Replaces the centre of mass Unity computes from the colliders with a fixed point 0.4
		// units up the local y axis.
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 0.4f, 0);
	}
	
	// Update is called once per frame
	void Update () {
	}
	 

	/// <summary>
	/// OnTriggerEnter is called when the Collider other enters the trigger.
	/// </summary>
	/// <param name="other">The other Collider involved in this collision.</param>
	void OnTriggerEnter(Collider other){

		// The "Enemy" object's first child is shown and then destroyed after 30 seconds. The
		// object itself is destroyed in OnTriggerExit.
		if (other.gameObject.tag == "Enemy") {
			other.gameObject.transform.GetChild (0).gameObject.SetActive (true);
			other.gameObject.GetComponent<redLight> ().startRedLight ();
			Destroy (other.gameObject.transform.GetChild(0).gameObject, 30);
		}

		if (other.gameObject.tag == "Trigger") {
			
			int level = PlayerPrefs.GetInt ("CurrentLevel");

			// Tutorial hints only run on level 1.
			if (level == 1) {
				
				// The tap hint appears at most once for this component, and never while pointer 6
				// is visible.
				if (!_tut.pointer [6].activeSelf && !TapHintShown) {

					Debug.Log (TapHintShown);

					TapHintShown = true;
					_tut.pointer [0].SetActive (true);
					_tut.msg_bar.SetActive (true);	
					_tut.msg.text = "Tap to change the camera";
				} 	

				_tut.buttns [2].interactable = true; 
				_tut.buttns [3].interactable = true;
				// Disabling the trigger stops it from firing again.
				other.gameObject.SetActive (false);
			}
		}
	}

	void OnTriggerExit(Collider other){

		Debug.Log (other.gameObject.tag);

		if (other.gameObject.tag == "Enemy") {
			Destroy (other.gameObject);
		}
	}

	/// <summary>
	/// Sent when an incoming collider makes contact with this object's collider.
	/// </summary>
	/// <param name="collision">The Collision data associated with this collision.</param>
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Collision") {
			
			Debug.Log (collision.gameObject.name);	
			// ispartical lets killSelf start once per collision, however many contact points there
			// are. It is cleared below so the next collision can start it again.
			foreach (ContactPoint contact in collision.contacts) {
				if (!ispartical) {
						
					if (collision.gameObject.GetComponentInParent<PathFollow> () != null) {
						collision.gameObject.GetComponentInParent<PathFollow> ().enabled = false;
					}
					killSelf(2);
					ispartical = true;
				}
			}

		    // Vibration and the fail popup happen for every "Collision" hit, even one with no
		    // contact points.
		    Handheld.Vibrate();
			StartCoroutine (Levelfailedpopup ());
			ispartical = false;
		}
	}


	IEnumerator collisioneffect(){

		yield return new WaitForSeconds (1.5f);
	}

	/// <summary>
	/// Ends the level as failed.
	/// </summary>
	IEnumerator Levelfailedpopup(){
		
		// GateAnimation is optional on the player's parents, but TrainCharactorAnimation must be
		// present.
		if (traincontroller.MainPlayer.GetComponentInParent<GateAnimation>() != null)
		{
			traincontroller.MainPlayer.GetComponentInParent<GateAnimation>().enabled = false;
		}

		traincontroller.MainPlayer.GetComponentInParent<TrainCharactorAnimation>().enabled = false;
		// Status 0 is passed to CarGameplay as the level-end state.
		traincontroller.levelEndStatus (0);
		yield return new WaitForSeconds (1f);
	}	


	public void killSelf(float timeKill){
		StartCoroutine (killNow (timeKill));
	}

	/// <summary>
	/// Destroys the collision's particle effect after timeKill seconds.
	/// </summary>
	public IEnumerator killNow(float timeKill){
		// particalobject is destroyed only after the delay has passed.
		yield return new WaitForSeconds (timeKill);
		Destroy (particalobject);	
	}
}
