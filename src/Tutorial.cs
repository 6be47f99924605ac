using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tutorial's pointers, message bar, message text and buttons, set in the scene.
/// </summary>
public class Tutorial : MonoBehaviour {

	public GameObject[] pointer;
	public GameObject msg_bar;
	public Text msg;
	public Button[] buttns;
}
