using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

	/// <summary>
	/// Starts the game at the saved level, level 1 when none is saved yet.
	/// </summary>
	public void ResetGame(){

		if (PlayerPrefs.GetInt ("CurrentLevel") == 0) {
			PlayerPrefs.SetInt ("CurrentLevel", 1);
		}
		SceneManager.LoadScene ("Gameplay");
	}
}
