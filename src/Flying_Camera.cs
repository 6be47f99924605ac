/*
 * Glides this camera toward a mount transform every frame; the mount comes from the stored
 * UINumber at start and can be replaced later through setMount.
 */
using UnityEngine;

public class Flying_Camera : MonoBehaviour {

    public Transform currentMount;
    public int currentTarget;
    public Transform[] alltarget;
    public float speedFactor = 0.1f;

	// Use this for initialization
	void Start () {
		currentTarget = PlayerPrefs.GetInt("UINumber");
        // A UINumber other than 1 or 2 keeps the mount set in the Inspector.
        if(currentTarget == 1)   currentMount = alltarget[1];
        else if (currentTarget == 2) currentMount = alltarget[2];
        Debug.Log(currentTarget);
        
	}
	
	// Update is called once per frame
	void Update () {
        // At the default 0.1, the camera covers a tenth of the remaining gap each frame, so its
        // speed depends on frame rate.
        transform.position = Vector3.Lerp(transform.position, currentMount.position, speedFactor);
        transform.rotation = Quaternion.Slerp(transform.rotation, currentMount.rotation, speedFactor);
        
    }

    public void setMount(Transform newMount)
    {
        Debug.Log(newMount.name);
        currentMount = newMount;
    }
}
