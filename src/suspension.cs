/*
 * Drives a wheeled body from the arrow keys: Update sets a shared torque value, and FixedUpdate
 * applies it to both wheels of every axle. It also moves each wheel's first two children to the
 * collider's pose in x and y and spins them by the wheel's rpm.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class AxleInfo {
	public WheelCollider frontWheel;
	public WheelCollider backWheel;
	public bool motor; // is this wheel attached to motor?

}

public class wheel : MonoBehaviour {
	public List<AxleInfo> axleInfos; // the information about each individual axle
	public float maxMotorTorque; // maximum torque the motor can apply to wheel
	public float motors;
	public Transform cOM;
	Rigidbody rb;
	Vector3 startpos;
	public void ApplyLocalPositionToVisuals(WheelCollider collider)
	{
		// Wheels with no children are skipped; otherwise two children are expected, and both are
		// moved and spun alike.
		if (collider.transform.childCount == 0) {
			return;
		}
		
		Transform visualWheel = collider.transform.GetChild(0);
		Transform visualCol = collider.transform.GetChild(1);
		
		Vector3 position;
		Quaternion rotation;
		collider.GetWorldPose(out position, out rotation);
		float rpm =collider.rpm;
		// Converts rpm to degrees for this step: 60 rpm with a 0.02 second step gives
		// 60/60*360*0.02 = 7.2 degrees.
		float degreesPerSecond=rpm/60*360*Time.deltaTime;
		
		visualWheel.transform.position=new Vector3(position.x,position.y,visualWheel.transform.position.z);
		visualCol.transform.position=new Vector3(position.x,position.y,visualCol.transform.position.z); 
		visualCol.transform.Rotate(new Vector3(degreesPerSecond,0,0));
		visualWheel.transform.Rotate(new Vector3(degreesPerSecond,0,0));
	}
	
	public void Start(){
		rb = GetComponent<Rigidbody>();
		startpos = rb.position;
	}
	public void FixedUpdate()
	{
		
		foreach (AxleInfo axleInfo in axleInfos) {
			axleInfo.frontWheel.motorTorque = motors;
			axleInfo.backWheel.motorTorque = motors;
			
			ApplyLocalPositionToVisuals(axleInfo.frontWheel);
			ApplyLocalPositionToVisuals(axleInfo.backWheel);
		}
	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			motors = maxMotorTorque;
		}
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			motors = -maxMotorTorque;
		}
		if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))
		{
			// Releasing either arrow leaves a small torque of 0.1 rather than zero.
			motors = 0.1f;
		}
	}
}
