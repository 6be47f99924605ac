using UnityEngine;

public class audioManager : MonoBehaviour 
{
	[HideInInspector]
	public AudioClip hornSound;
	[HideInInspector]
	public AudioClip buttonSound ;

	[HideInInspector]
	public AudioSource hornSoundSource;
	[HideInInspector]
	public AudioSource buttonSoundSource;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Adds the sound to scene.
	/// </summary>
	public void addSoundToScene(){
		hornSoundSource = gameObject.AddComponent<AudioSource>();
		buttonSoundSource = gameObject.AddComponent<AudioSource> ();
		 hornSoundSource.clip = hornSound;
		buttonSoundSource.clip = buttonSound;


		hornSoundSource.rolloffMode = AudioRolloffMode.Custom;
		buttonSoundSource.rolloffMode = AudioRolloffMode.Custom;
		hornSoundSource.Stop();
		buttonSoundSource.Stop();

	}



}
