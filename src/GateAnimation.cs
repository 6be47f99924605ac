using UnityEngine;

public class GateAnimation : MonoBehaviour {

	/// <summary>
	/// The train's doors: 1 opening, 2 closing, 0 shut.
	/// </summary>
	public void gateState(int state){
		GetComponent<Animator> ().SetInteger ("gate", state);
	}
}
