/*
 * Each physics step, puts this object two units above the ball's position.
 */
using UnityEngine;

public class BallFollower : MonoBehaviour {

	public Transform objBall;

	void FixedUpdate () {
		Vector3 position = transform.position;
		position.x = objBall.transform.position.x;
		position.y = objBall.transform.position.y + 2;
		position.z = objBall.transform.position.z;
		transform.position = position;
	}
}
