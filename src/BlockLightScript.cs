/*
 * Plays the light-on animation on trigger entry, light-off on exit.
 */
using UnityEngine;

public class BlockLightScript : MonoBehaviour {

	void OnTriggerEnter () { GetComponent<Animation>().Play ("BlockLightOn"); }
	void OnTriggerExit () { GetComponent<Animation>().Play ("BlockLightOff"); }
}
