/*
 * Detects when the player car comes to rest inside this trigger and plays a parking sequence.
 * Trigger enter and exit keep a flag of whether the car is inside, and Update starts the
 * levelComplete coroutine once the car's child Rigidbody has nearly stopped while the game is
 * running. The coroutine opens and closes the gate, swaps cameras and character animation, and
 * waits about five seconds. It then hands back control, notifies CarGameplay, restarts the stopper
 * and hides this trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ParkingTrigger : MonoBehaviour
{
    public bool IsinnerCollider;
    public GameObject PlayerCar;

    /// <summary>
    /// Because this flag is static, a true value set by one trigger blocks the Update check in
    /// every trigger until levelComplete resets it.
    /// </summary>
    public static bool parked;

    CarGameplay carGameplay;
    Quaternion rotation;

    // Use this for initialization
    void Start()
    {
        IsinnerCollider = false;

        carGameplay = (CarGameplay)FindObjectOfType(typeof(CarGameplay));

        GetComponent<Renderer>().enabled = false;

        parked = false;
    }
    void Update()
    {

        if (IsinnerCollider)
        {
            // The car's third child carries the Rigidbody, and a speed below 0.1 units per second
            // counts as stopped.
            if ((PlayerCar.transform.GetChild(2)).gameObject.GetComponent<Rigidbody>().velocity.magnitude  < 0.1f && CarGameplay.GameStart && !parked)
            {
                Debug.Log("Parked");
                parked = true;
                StartCoroutine(levelComplete());     
            }
        }
    }

	public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
		{
            IsinnerCollider = true;

            if(PlayerCar == null)
            {
                // Only the first Player-tagged collider to enter is kept; later entries just set
                // the inside flag.
                PlayerCar = other.gameObject;  
            }

            Debug.Log("Parked In");
		}

	}

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
            IsinnerCollider = false;
    }

    IEnumerator levelComplete()
	{
        if (PlayerCar.GetComponentInParent<GateAnimation>() != null)
        {
            PlayerCar.GetComponentInParent<GateAnimation>().gateState(1);
        }

        // Turning off the collider means no new trigger events arrive while the sequence runs.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        transform.GetChild(0).gameObject.SetActive(false);



        carGameplay.MainPlayer.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        carGameplay.MainPlayer.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);

        PlayerCar.GetComponentInParent<TrainCharactorAnimation>().activeAnimation();

        PlayerCar.transform.parent.GetChild(4).GetComponent<CameraSwitcher>().offTrainCamera();
        PlayerCar.transform.parent.GetChild(4).GetComponent<CameraSwitcher>().CameraAndAudioListenerState(transform.parent.transform.GetChild(1).GetComponent<Camera>(), true);

        PlayerCar.transform.parent.GetChild(4).GetComponent<CarGameplay>().plateformCamState(1);

        yield return new WaitForSeconds(1f);

        yield return new WaitForSeconds(2f);

        if (PlayerCar.GetComponentInParent<GateAnimation>() != null)
        {
            PlayerCar.GetComponentInParent<GateAnimation>().gateState(2);
        }

        yield return new WaitForSeconds(2f);

        PlayerCar.GetComponentInParent<TrainCharactorAnimation>().deactiveAnimation();

        // If the game ended during the waits, the rest is skipped, so parked stays true and this
        // trigger stays active.
        if (CarGameplay.GameStart)
        {

            PlayerCar.transform.parent.GetChild(4).GetComponent<CameraSwitcher>().onTrainCamera();
            PlayerCar.transform.parent.GetChild(4).GetComponent<CameraSwitcher>().CameraAndAudioListenerState(transform.parent.transform.GetChild(1).GetComponent<Camera>(), false);

            // With camera 1 active, the MainPlayer child displays are swapped back; otherwise the
            // gate is returned to state 0.
            if (PlayerCar.transform.parent.GetChild(4).GetComponent<CameraSwitcher>().activeCamera == 1)
            {
                PlayerCar.transform.parent.GetChild(4).GetComponent<CarGameplay>().plateformCamState(2);

                carGameplay.MainPlayer.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                carGameplay.MainPlayer.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                PlayerCar.transform.parent.GetChild(4).GetComponent<CarGameplay>().plateformCamState(3);

                if (PlayerCar.GetComponentInParent<GateAnimation>() != null)
                {
                    PlayerCar.GetComponentInParent<GateAnimation>().gateState(0);
                }
            }

            carGameplay.stopCompleted();

            parked = false;

            if (CarGameplay.GameStart)
            {

                transform.parent.GetChild(0).GetComponent<ParkingStoper>()._startRotation();
            }

            gameObject.SetActive(false);
        }
	}
}
