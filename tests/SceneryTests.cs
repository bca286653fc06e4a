/*
 * Builds one scene holding a drifting cloud, a camera-facing sign, a suspension arm with a strut,
 * two moving parts, a keyboard-driven test car and two colour-changing blocks, then steps frames
 * through Engine and checks where each ended up. A second test drags a 2D block with the mouse and
 * checks whole-unit snapping, blocking after a trigger contact and where the block lands on
 * release. Both tests build objects with the Scene base's add and obj helpers and drive time and
 * input only through Engine and Input.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : Scene
{
	[Fact]
	public void CloudsSignsArmsStrutsPartsTestCarAndBlocksMove()
	{
		cloudMovement cloud = add<cloudMovement>("cloud");
		cloud.transform.position = new Vector3(3, 7, 2);
		(cloud.speed, cloud.startpoint, cloud.endpoint) = (1, obj("cloudStart"), obj("cloudEnd"));
		cloud.endpoint.transform.position = new Vector3(5, 0, 0);

		faceToCam sign = add<faceToCam>("sign");
		Camera[] cams = { add<Camera>("c1"), add<Camera>("c2"), add<Camera>("c3") };
		(sign.target, sign.target2, sign.target3) = (cams[0].transform, cams[1].transform, cams[2].transform);
		// Only c2 stays enabled, so the sign is expected to copy that camera's 30 degree yaw
		// rather than the yaw of either disabled target.
		cams[0].enabled = cams[2].enabled = false;
		cams[1].transform.rotation = Quaternion.Euler(0, 30, 0);

		schwinge arm = add<schwinge>("arm");
		(arm.wheel, arm.setting, arm.multiplier) = (obj("armWheel"), 10, 50);
		arm.wheel.transform.localPosition = new Vector3(0, 0.2f, 0);
		arm.transform.localRotation = Quaternion.Euler(0, 180, 0);
		suspensionScript strut = add<suspensionScript>("strut");
		strut.a = arm.wheel.transform;
		strut.transform.position = new Vector3(0, 0, 4);

		MovingParts spinner = add<MovingParts>("spinner");
		(spinner.rotoTrue, spinner.rot, spinner.speed) = (true, 3, 90);
		MovingParts rocker = add<MovingParts>("rocker");
		rocker.rotoClamp = true;
		rocker.transform.localEulerAngles = new Vector3(35, 0, 0);

		wheel testCar = add<wheel>("testCar");
		testCar.gameObject.AddComponent<Rigidbody>();
		testCar.maxMotorTorque = 50;
		WheelCollider wheelCollider(string name)
		{
			WheelCollider w = add<WheelCollider>(name);
			obj("rim", w.transform).transform.localPosition = obj("tyre", w.transform).transform.localPosition = new Vector3(0.5f, -0.7f, 3);
			w.transform.position = new Vector3(1, 2, 0);
			return w;
		}
		testCar.axleInfos = new List<AxleInfo> { new AxleInfo { frontWheel = wheelCollider("front"), backWheel = wheelCollider("back") } };

		cubescript cube = add<cubescript>("cube");
		cube.gameObject.AddComponent<Renderer>().material = new Material();
		ExampleBehaviourScript example = add<ExampleBehaviourScript>("example");
		example.gameObject.AddComponent<Renderer>().material = new Material();

		// The first 0.06 seconds are expected to carry the cloud to x 0 while its y and z stay
		// unchanged.
		Engine.Run(0.06f);
		Assert.Equal(new Vector3(0, 7, 2), cloud.transform.position);
		var swing = new List<float>();
		// Sampling the rocker every frame captures its whole swing; starting from 35 degrees, the
		// expected range is about 21 to 39 degrees.
		for (int i = 0; i < 47; i++) { Engine.Frame(); swing.Add(rocker.transform.localEulerAngles.x); }
		Assert.Equal(30, sign.transform.eulerAngles.y, 3);
		Assert.Equal(180, arm.transform.localEulerAngles.y, 2);
		// The arm keeps its 180 degree yaw and is expected to tilt 20 degrees around z, given
		// wheel height 0.2, setting 10 and multiplier 50.
		Assert.Equal(20, arm.transform.localEulerAngles.z, 2);
		// The strut takes the wheel's world height of 0.2 while keeping its own x and z.
		Assert.Equal(new Vector3(0, 0.2f, 4), strut.transform.position);
		Assert.Equal(90, spinner.transform.eulerAngles.z, 1);
		Assert.InRange(swing.Min(), 20.5f, 21.5f);
		Assert.InRange(swing.Max(), 38.5f, 39.5f);

		// Both keys stay held for two frames, after which the back wheel is expected to carry the
		// full maxMotorTorque of 50.
		Input.Press(KeyCode.RightArrow);
		Input.Press(KeyCode.R);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(50, testCar.axleInfos[0].backWheel.motorTorque);
		// Rim and tyre, created at local (0.5, -0.7, 3) under colliders at (1, 2, 0), are both
		// expected at world (1, 2, 3) once the car has updated them.
		Assert.Equal(new Vector3(1, 2, 3), testCar.axleInfos[0].frontWheel.transform.GetChild(0).position);
		Assert.Equal(new Vector3(1, 2, 3), testCar.axleInfos[0].frontWheel.transform.GetChild(1).position);
		Input.Release(KeyCode.RightArrow);
		Engine.Frame();
		Engine.Frame();
		// With RightArrow released, the front wheel is expected at a torque of 0.1 rather than
		// zero.
		Assert.Equal(0.1f, testCar.axleInfos[0].frontWheel.motorTorque);
		// R is still held here, and both blocks are expected to show it as red; pressing B as well
		// turns only the cube blue.
		Assert.Equal(Color.red, cube.GetComponent<Renderer>().material.color);
		Assert.Equal(Color.red, example.GetComponent<Renderer>().material.color);
		Input.Press(KeyCode.B);
		Engine.Frame();
		Assert.Equal(Color.blue, cube.GetComponent<Renderer>().material.color);
		// Releasing both keys at the end leaves Input with no key held.
		Input.Release(KeyCode.R);
		Input.Release(KeyCode.B);
	}

	[Fact]
	public void BlockDragsInWholeUnitsAndStopsAtACollision()
	{
		// Tagged MainCamera, the tag that Unity's Camera.main looks up.
		add<Camera>("camera").tag = "MainCamera";
		CubeBehaviour block = add<CubeBehaviour>("block");
		block.tag = "cube";
		block.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		block.gameObject.AddComponent<Collider2D>();
		block.transform.position = new Vector3(2, 3, 0);
		Collider2D other = add<Collider2D>("otherBlock");
		other.tag = "cube";
		other.transform.position = new Vector3(6, 3, 0);

		// The click lands slightly off the block's centre; pressing is expected to make the body
		// non-kinematic so that it can be dragged.
		Input.mousePosition = new Vector3(2.2f, 3.4f, 0);
		Engine.Frame();
		block.SendMessage("OnMouseDown");
		Assert.False(block.rb2D.isKinematic);
		Input.mousePosition = new Vector3(4.1f, 3.3f, 0);
		Engine.Frame();
		block.SendMessage("OnMouseDrag");
		// A drag to (4.1, 3.3) is expected to land on whole units at (4, 3, 0).
		Assert.Equal(new Vector3(4, 3, 0), block.transform.position);

		// Touching another block tagged cube stops further dragging, so the move toward (6.1, 3.3)
		// leaves the block at (4, 3, 0).
		block.SendMessage("OnTriggerEnter2D", other);
		Input.mousePosition = new Vector3(6.1f, 3.3f, 0);
		Engine.Frame();
		block.SendMessage("OnMouseDrag");
		Assert.Equal(new Vector3(4, 3, 0), block.transform.position);
		block.SendMessage("OnMouseUp");
		Assert.True(block.rb2D.isKinematic);
		Assert.Equal(new Vector3(4, 3, 0), block.transform.position);

		// After the release, a drag works again and reaches (9, 3, 0), yet the next release is
		// expected to put the block back at (4, 3, 0), where the collision had stopped it.
		Input.mousePosition = new Vector3(9.1f, 3.3f, 0);
		Engine.Frame();
		block.SendMessage("OnMouseDrag");
		Assert.Equal(new Vector3(9, 3, 0), block.transform.position);
		block.SendMessage("OnMouseUp");
		Assert.Equal(new Vector3(4, 3, 0), block.transform.position);
	}
}
