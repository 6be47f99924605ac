using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIHandler : MonoBehaviour {

	public GameObject[] UI;
	[HideInInspector]
	public Sprite[] startImage;

	[HideInInspector]
	public GameObject[] vehicleControll;
	[SerializeField]
	private GameObject msgPanel;

	private Text timer_txt;
	private Text parking_txt;
	public GameObject coin;
	private int textMaxSize = 15;

	/// <summary>
	/// Hides every panel, then shows only those whose indices appear in shown. Each index must lie
	/// within UI, and null entries are skipped.
	/// </summary>
	public void panel(int[] shown){
	
		for (int i = 0; i < UI.Length; i++) {
			if (UI [i] != null) {
				UI [i].SetActive (false);
			}
		}

		for (int i = 0; i <shown.Length; i++) {
			if (UI [shown[i]] != null) {
				UI [shown[i]].SetActive (true);
			}
		}

	}

	public void gameControll(int state){ 
		bool activate;
		for(int i=0; i < vehicleControll.Length; i++){
			 // Any nonzero state enables all vehicle controls.
			 activate = (state == 0) ? false : true;
			vehicleControll [i].SetActive (activate);
		}
	}

	public void updateStatus(int currentlevel,int ParkingAreaLeft){
		// findGameObject must run first so that parking_txt is set.
		parking_txt.text=" "+ParkingAreaLeft;

	}

	public void findGameObject(){
		timer_txt = GameObject.Find ("timer_txt").GetComponent<Text>();
		parking_txt = GameObject.Find ("parking_txt").GetComponent<Text>();

	}

	public void showMsg(string msg){

		// Sets "hint" to 1 on the next frame, then to 2 after three seconds. An earlier message's
		// pending hide is stopped first, so it can't hide this one early.
		StopAllCoroutines ();
		StartCoroutine (hideMsg(1,0));
		msgPanel.transform.GetChild (0).transform.GetChild (0).GetComponent<Text>().text = msg;
		StartCoroutine (hideMsg(2,3f));
	}

	IEnumerator hideMsg(int show=1,float delay=3){
		yield return new WaitForSeconds (delay);
		msgPanel.GetComponent<Animator>().SetInteger("hint",show);
	}
}
