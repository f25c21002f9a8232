using UnityEngine;

public class RingFollower : MonoBehaviour {

	public Transform objRing;

	void FixedUpdate (){
		// Copies only the ring's position, not its rotation.
		transform.position = objRing.position;
	}
}
