using UnityEngine;



public class Controller : MonoBehaviour {

	public static bool genuine;

	// Use this for initialization
	void Start () {
		// Stops the device dimming while the player steers by tilt alone.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
