using UnityEngine;

public class Control : MonoBehaviour {

	public Transform objCube;
	public Transform objBall;
	public int CubePosition;
	public int CameraPosition;
	public int PreviousPosition;
	/// <summary>
	///		grabs accelorometer reading
	/// </summary>
	public Vector3 vAcceleration;
	public Vector3 vPrevAcceleration;
	public Vector3 vAccelDifference;
	public Vector3 vNeutralZone;
	public int iSensitivity = 50000;
	public float Timer;

	void Start () {
		GameObject leftArrow = GameObject.Find ("Left Arrow");
		GameObject rightArrow = GameObject.Find ("Right Arrow");		
		if (leftArrow != null) leftArrow.gameObject.active = false;
		if (rightArrow != null) rightArrow.gameObject.active = false;
		Vector3 timePosition = GameObject.Find("Time").transform.position;
		timePosition.z = 0;
		GameObject.Find("Time").transform.position = timePosition;
		Vector3 pausePosition = GameObject.Find("Pause").transform.position;
		pausePosition.z = 0;
		GameObject.Find("Pause").transform.position = pausePosition;
		
		transform.parent = null;
		
		//sets timer to 6; once it runs out, gravity takes effect on the ball and the cube
		Timer = 6;
	}

	/// <summary>
	/// Re-reads the sensitivity preference every physics step, so a change in the options applies
	/// without reloading.
	/// </summary>
	void FixedUpdate () {
		// A missing or zero setting is replaced by 3, which gives a torque factor of 150000.
		if(!PlayerPrefs.HasKey("Sensitivity") || PlayerPrefs.GetInt("Sensitivity") == 0)
			PlayerPrefs.SetInt("Sensitivity", 3);
		
		iSensitivity = 50000 * PlayerPrefs.GetInt("Sensitivity");
		
		//Reduces timer, so the script below executes once it runs out
		if(Timer > 0)	Timer -= 1 * Time.deltaTime;
		/*once the timer runs out, gravity takes effect and the player is in control*/
		if(Timer < 0){
			objBall.transform.rigidbody.useGravity = true;
			objCube.transform.rigidbody.isKinematic = false;
			Timer = 0;
		}
		
		// Torque follows the change in tilt since the last step, not the tilt itself, so holding
		// the device still applies no torque.
		vAcceleration = Input.acceleration;
		vAccelDifference = vAcceleration - vPrevAcceleration;
		vPrevAcceleration = vAcceleration;
			objCube.rigidbody.AddTorque(new Vector3(vAccelDifference.x,0, vAccelDifference.y) * iSensitivity);		
			// Keyboard and joystick axes steer only off mobile, scaled down by 350 (150000 becomes
			// 428).
			if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
				objCube.rigidbody.AddTorque(new Vector3(Input.GetAxis("Vertical") ,0 ,-Input.GetAxis("Horizontal")) * (iSensitivity/350));

	}
}
