using UnityEngine;



public class ScreenKeepAwake : MonoBehaviour {

	public static bool genuine;

	// Use this for initialization
	void Start () {
		// Keeps the screen on during play, since tilting gives no touch input.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
