using UnityEngine;
using System.Collections;

/// <summary>
/// On a road crossing's "Enemy" object; its first child is the red light.
/// </summary>
public class redLight : MonoBehaviour {

	public void startRedLight(){
		StartCoroutine (flash (transform.GetChild (0).gameObject));
	}

	// Flashes on and off every half second for as long as the light exists.
	IEnumerator flash(GameObject light){
		while (light) {
			yield return new WaitForSeconds (0.5f);
			if (light) {
				light.SetActive (!light.activeSelf);
			}
		}
	}
}
