/*
 * Each frame, reads a slider into speed, moves this object along x, sets the engine sound's pitch
 * from removeTag.engineSpeed, and shows CarGameplay's speed in red above its limit or in green
 * otherwise. Start must find the slider, CarGameplay and the "speed_txt" object before Update can
 * run.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSpeedControl : MonoBehaviour 

{
	public GameObject SpeedSlider;

	private Slider SpeedSliderval;

	[HideInInspector]
	public float speed;

	public bool Menu;

	public AudioClip engineSound;       // sound clip object for Engine sound //

	private AudioSource engineSoundSource;  // audio source assigning sound clip property condition on engine sound//

	private Text speed_txt;
	private CarGameplay _cargameplay;
	private Tutorial _tut;
	private int i;



	void Start () {

		_cargameplay = (CarGameplay) FindObjectOfType (typeof(CarGameplay));

		_tut = (Tutorial) FindObjectOfType (typeof(Tutorial));

		SpeedSliderval = SpeedSlider.GetComponent<Slider>();

		//Adding engine sound to the scene.//

		engineSoundSource = gameObject.AddComponent<AudioSource>();
		engineSoundSource.clip = engineSound;
		engineSoundSource.volume = PlayerPrefs.GetFloat ("SFXVolumeLevel");
		engineSoundSource.rolloffMode = AudioRolloffMode.Custom;
		engineSoundSource.Play ();
		engineSoundSource.loop = true;
		// Update overwrites this pitch every frame.
		engineSoundSource.pitch = 0.0f;
		speed_txt = GameObject.Find ("speed_txt").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A slider value of 0.5 gives speed 2, so the next line places the object at x = 4.
		speed = SpeedSliderval.value * 4;

		engineSoundSource.pitch = (removeTag.engineSpeed / 21.0f);

		transform.position = new Vector3 (speed * 2, 0, 0);

		speed_txt.text = " " + (int)_cargameplay.speed;
		// Both values are truncated first, so 60.9 against a limit of 60 still shows green.
		if ((int)_cargameplay.speed > (int)_cargameplay.speedLimit)
		{
			speed_txt.color = Color.red;
		} else {
			speed_txt.color = Color.green;
		}
	}
}
