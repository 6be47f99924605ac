/*
 * Turns a held brake control into a smoothed brake level: the event handlers set a held flag, and
 * Update ramps a target value, eases the slider toward it and passes the slider value to
 * CarGameplay.TrainBrake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Breake : MonoBehaviour {

    private bool breakDown;
    [SerializeField]
    private Slider breakLevel;
    private float breakValue;

    CarGameplay cargameplay;

	// Use this for initialization
	void Start () {
        breakDown = false;
        cargameplay = (CarGameplay)FindObjectOfType(typeof(CarGameplay));
	}
	
	// Update is called once per frame
	void Update () {
        // Per frame, about 50 held frames take the target from 0 to 1, and about 34 released
        // frames bring it back to 0.
        if(breakDown && breakValue < 1f)        breakValue +=0.02f;
        else if(!breakDown && breakValue > 0f)  breakValue -=0.03f;

        breakLevel.value = Mathf.Lerp(breakLevel.value,breakValue,0.5f);
        cargameplay.TrainBrake(breakLevel.value);
	}

    public void BreakDown(BaseEventData bed){
        breakDown = true;
    }

    public void BreakUp(BaseEventData bed){
        breakDown = false;
    }

}
