/*
 * Runs one wheeled race vehicle in 2D physics, either the human-driven car or an AI opponent,
 * chosen by the enemy flag. Start reads upgrade levels from SecPlayerPrefs and works out the
 * normal and boosted caps for speed and motor torque. Update turns keys into a target speed
 * (maxSpeed) and passes it to Force, which stores force and used; FixedUpdate then writes force
 * into both wheel motors, tilts the car in the air, counts flips and handles the finish. Touch
 * buttons call GiveGas, GiveBackwards, ReleaseGas and throwBomb, and nothing is timed or checked
 * for the finish until startGame sets startG. A crash goes through restart, which spawns a
 * ragdoll, waits, and puts the car back on the track, while the static place is shared by every
 * instance to rank the player.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// The same component serves the player and the opponents; enemy decides which branches run in
/// Start, FixedUpdate, Update and OnTriggerEnter2D.
/// </summary>
public class Player : MonoBehaviour {
	Rigidbody2D dplayer;
	WheelJoint2D[] car;
	/// <summary>
	/// Both wheels always receive the same JointMotor2D settings.
	/// </summary>
	public WheelJoint2D wheelF, wheelR;
	/// <summary>
	/// True while Force last got a nonzero speed; FixedUpdate only writes the motors while it is
	/// set.
	/// </summary>
	public bool used;
	Vector3 pos;
	Quaternion rotation;
	float speed;
	/// <summary>
	/// Target motor speed for both wheels, set by Force from -maxSpeed.
	/// </summary>
	float force;
	/// <summary>
	/// Crash count for this run: finishing with zero earns mission4, and the count is added to
	/// globalAccidents.
	/// </summary>
	int fails = 0;
	/// <summary>
	/// True during the speeding boost; while set, the key and touch handlers leave maxSpeed alone.
	/// </summary>
	bool isSPeedReg = false;
	/// <summary>
	/// Written into maxMotorTorque each physics step; set to 0 while the car is tilted in the air
	/// and restored to mmspo once both wheels touch ground.
	/// </summary>
	public float maxMotorSpeed;
	JointMotor2D Motor,Motor2;
		public GameObject cOM;
		Rigidbody2D rb;
	public Transform bw,fw;
			public LayerMask ground_layers, speed_layers;
	Collider2D col1, col2;

	public ParticleSystem dirt,dirt2;
	public bool enemy = false;
	/// <summary>
	/// isGrounded tracks the rear wheel collider (bw), isGrounded2 the front one (fw).
	/// </summary>
	bool isGrounded, isGrounded2,speedReg;
	public Transform wheelMeshF,wheelMeshR,wheelCollF,wheelCollR;
	Vector3 wheelFp;
	Vector3 wheelRp;
			/// <summary>
			/// The finish counts when the front wheel collider touches a layer in endpoint.
			/// </summary>
			public LayerMask startpoint, endpoint;


public Text timeText;
/// <summary>
/// Race time in seconds, added to only while isStarting is true.
/// </summary>
float time = 0f;
bool isStarting = false;
float minutes, seconds,fraction;
Vector3 playerStart = new Vector3(0.06f,1.55f,-0.56f);
int RoadLength;
/// <summary>
/// Progress bar: its value is the front wheel mesh's x position and its maximum comes from
/// MainScript.maxRoadVal.
/// </summary>
public Slider RoadMap;
/// <summary>
/// Time since the wheels last touched ground, capped at lerpTime; it drives the growing tilt rate
/// in lerpMe.
/// </summary>
float currentLerpTime;
	float lerpTime = 1f;
	float lerpMax = 3.4f;
	float lerpVal = 0;
	int coins=0;
	int coinsInLevel=0;
	public Text CoinsText;
public AudioSource ad, jump;
	/// <summary>
	/// startG turns on race logic, endG blocks motor updates after the finish, and stopping blocks
	/// input and pickups during a respawn.
	/// </summary>
	bool startG,endG, stopping;
	Vector3 CoM = Vector3.zero;
	GameObject player, humanPlayer;
	public GameObject humanPrefab;
	Vector3 playerPosition;
	Quaternion playerRotation, carRotation;
	public  GameObject staticPlayer;
	/// <summary>
	/// Static, so all vehicles share one counter: each opponent that finishes first raises the
	/// player's final place.
	/// </summary>
	public static int place;
	public Text placeString;
int motorSetting;
public float maxSpeed;
int tireSetting;
	int chassySetting;
	int chassyWeight = 0;
	int suspensionSetting;
	float suspensionHardness = 0;
		/// <summary>
		/// Cleared during a respawn so the finish line cannot trigger while the car is being reset.
		/// </summary>
		bool readyForGoal;
  int gamestate;
	int Level;
	public ParticleSystem konfetti;

/// <summary>
/// Must run before the physics and frame callbacks use the emission modules, rb, humanPrefab and
/// staticPlayer, which are set up here.
/// </summary>
void Start () {
		if (!enemy) {
			currSuitNr = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("actualSuit", 0);
			rot360 = 0;
		}
		if (enemy) {
			// The opponent finds the player's body object by the current vehicle id so it can
			// measure the distance for its bomb throws.
			humanPlayer = GameObject.Find ("body_" + MainScript.actualVehicle.ToString());
											// Opponents start with three bombs.
											whichItem = 3;
		}
				// currSuitNr stays 0 for opponents, so they always get 2.4 s and 6 lost coins;
				// players with a suit index above 3 get 1.2 s and 3 coins.
				respawntime = 2.4f;
		looseCoinsNr = 6;
				if (currSuitNr > 3) {
						looseCoinsNr = 3;
						respawntime =1.2f;
				}
	
		// The boost enumerator is created but not started, so StopCoroutine calls have a reference
		// before the first boost.
		routineSpeeder = speeding ();
		// EmissionModule copies still control their particle systems, so later changes to enabled
		// take effect.
		em = fire.emission;
		em2 = dirt.emission;
		em3 =dirt2.emission;

		readyForGoal = true;
		fwpx = wheelCollF.GetComponent<Rigidbody2D>().position.x;
		// Boosted caps are 1.5 times the Inspector values and are taken before upgrades; e.g.
		// maxSpeed 200 gives msp 300, while two motor levels later raise mspo to 380.
		msp = maxSpeed * 1.5f;
		mspo = maxSpeed;
		if (!enemy) {
			// The player does not drive until input sets maxSpeed; opponents keep their value.
			maxSpeed = 0f;
		}
		mmsp = maxMotorSpeed * 1.5f;

		mmspo = maxMotorSpeed;
		// Every instance resets the shared place when it starts.
		place = 1;

		used = false;
		rb = transform.GetComponent<Rigidbody2D>();
		wheelFp = wheelCollF.transform.localPosition;
		wheelRp = wheelCollR.transform.localPosition;
		RoadMap.maxValue = MainScript.maxRoadVal;

		Level = SecPlayerPrefs.SecurePlayerPrefs.GetInt("levelSel", 0);
		if (!enemy) {

						Level = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("levelSel", 0);
						coinsInLevel = 0;
						// Upgrade levels are stored per vehicle by appending
						// MainScript.actualVehicle to the key, and each defaults to 1.
						motorSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("motorSetting" + MainScript.actualVehicle, 1);
						tireSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("tireSetting" + MainScript.actualVehicle, 1);
						chassySetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("chassySetting" + MainScript.actualVehicle, 1);
						suspensionSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("suspensionSetting" + MainScript.actualVehicle, 1);
						currSuit = transform.GetChild (0).GetChild (currSuitNr).gameObject;
												humanPrefab = GameObject.Find ("human_p" + currSuitNr);
												// humanPrefab is looked up before the ragdolls are
												// turned off, because GameObject.Find does not
												// return inactive objects; every human_p0 to
												// human_p(n-1) is then disabled, where n is the
												// container's child count.
												GameObject ragdolls = GameObject.Find ("rigidBodyContainer");
												for (int s = 0; s < ragdolls.transform.childCount; s ++) {
														GameObject ragdoll = GameObject.Find ("human_p" + s);
														ragdoll.SetActive (false);
												}
												currSuit.SetActive (true);
						// The rider's deep child; its rigidbody becomes the connected body of the
						// hinge and both spring joints below.
						staticPlayer = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).gameObject;
						transform.GetComponent<HingeJoint2D> ().connectedBody = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).GetComponentInChildren<Rigidbody2D> ();

						transform.GetComponents<SpringJoint2D> () [0].connectedBody = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).GetComponentInChildren<Rigidbody2D> ();
						transform.GetComponents<SpringJoint2D> () [1].connectedBody = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).GetComponentInChildren<Rigidbody2D> ();

						// Each motor level adds 90 to the normal speed cap; e.g. level 3 turns 200
						// into 470.
						for (int i = 0; i < motorSetting; i ++) {
								mspo += 90f;
						}
						for (int a = 0; a < suspensionSetting; a ++) {
						}
						// Each tire level adds 45 to the torque cap mmspo.
						for (int t = 0; t < tireSetting; t ++) {
								mmspo += 45f;
						}
						// Each chassis level takes 3 from the mass; e.g. level 2 gives -6, added
						// to rb.mass below.
						for (int v = 0; v < chassySetting; v ++) {
								chassyWeight -= 3;
						}
				}
				// Stores the rider's resting pose so loosePlayer can restore it after a respawn.
				headPos = staticPlayer.transform.localPosition;
				headRot = staticPlayer.transform.localRotation;

				// The centre of mass is taken from the local position of the cOM marker object.
				rb.centerOfMass = new Vector2 (cOM.transform.localPosition.x, cOM.transform.localPosition.y);
				maxMotorSpeed = mmspo;

				rb.mass += chassyWeight;

		// carRotation is applied again to the car when it respawns.
		playerPosition = humanPrefab.transform.localPosition;
		playerRotation = humanPrefab.transform.rotation;
		carRotation = transform.rotation;

}
	/// <summary>
	/// msp and mmsp are the boosted speed and torque caps; mspo and mmspo are the normal ones,
	/// including upgrades.
	/// </summary>
	float msp, mspo, mmsp, mmspo;

	/// <summary>
	/// Set by the touch gas and reverse buttons and cleared by ReleaseGas; FixedUpdate uses them to
	/// tilt the car in the air.
	/// </summary>
	bool touchRight, touchLeft;

	float flips;
	float deltaRotation;
		float currentRotation;
	/// <summary>
	/// Air rotation in degrees gathered since the car last had both wheels on the ground; a full
	/// flip is counted when it passes a threshold.
	/// </summary>
	float WindupRotation =0f;
	float ausgleich = 0f;
	bool isausgleich = false;
	public Text d360;
    int currSuitNr;
    float respawntime = 1.7f;
    int looseCoinsNr = 6;
		WheelJoint2D[] wj;
		JointSuspension2D js;
	/// <summary>
	/// Bombs left; for the player it is copied from MainScript.globalBombsAmount every frame.
	/// </summary>
	int whichItem;
	public GameObject item;
		float fwpx;

								ParticleSystem.EmissionModule em;
		ParticleSystem.EmissionModule em2, em3;

			public GameObject sqlSend;
			float c = 0;




	/// <summary>
	/// Race logic runs only in gamestate 1 after startGame; the brake block at the end runs in
	/// gamestate 4.
	/// </summary>
	void FixedUpdate () {
						// U engages both motors at zero speed and zero torque.
						if (Input.GetKeyDown (KeyCode.U)) {
								wheelF.useMotor = true;
								wheelR.useMotor = true;
								Motor = wheelF.motor;
								// JointMotor2D is a struct, so the edited copy has to be assigned
								// back to each joint; the second read replaces the first, so both
								// wheels get values based on the rear motor.
								Motor = wheelR.motor;
								Motor.motorSpeed = 0f;
								Motor.maxMotorTorque = 0f;
								wheelF.motor = Motor;
								wheelR.motor = Motor;
						}
						
			gamestate = MainScript.gamestate;
		wheelCollF.transform.Rotate (new Vector3(0,0,0));
		wheelCollR.transform.Rotate (new Vector3(0,0,0));
				if (gamestate == 1 && startG) {

						// readyForGoal stops the finish from triggering while a respawn is under
						// way.
						if ( readyForGoal && fw.GetComponent<Collider2D> ().IsTouchingLayers (endpoint)) {

								// An opponent crossing first raises the shared place; e.g. two
								// opponents ahead give the player place 3.
								if (enemy) {
										startG = false;
										endG = true;
										place++;
								}
								if (!enemy && readyForGoal) {



										isStarting = false;
										startG = false;
										endG = true;
										// gamestate 4 is set both by message and by static call,
										// and the final block of FixedUpdate then brakes the car.
										GameObject.Find ("mainObject").SendMessage ("setGamestate", 4);
										MainScript.setGamestateViaCode (4);
										MainScript.readLevelGoals (Level);
										// Only places 1 to 4 have a label; any higher place leaves
										// the text as it was.
										if (place == 1) {
												placeString.text = place.ToString () + "st Place!";
												placeString.transform.GetChild (1).GetComponentInChildren<Text> ().text = string.Format ("{0:00} : {1:00} : {2:000}", Mathf.Floor (minutes), seconds, fraction);
												konfetti.enableEmission = true;
												konfetti.Play ();
												MainScript.playSoundFinalMission ();

										}
										if (place == 2) {
												placeString.text = place.ToString () + "nd Place!";
												placeString.transform.GetChild (1).GetComponentInChildren<Text> ().text = string.Format ("{0:00} : {1:00} : {2:000}", Mathf.Floor (minutes), seconds, fraction);
										}
										if (place == 3) {
												placeString.text = place.ToString () + "rd Place!";
												placeString.transform.GetChild (1).GetComponentInChildren<Text> ().text = string.Format ("{0:00} : {1:00} : {2:000}", Mathf.Floor (minutes), seconds, fraction);
										}
										if (place == 4) {
												placeString.text = place.ToString () + "th Place!";
												placeString.transform.GetChild (1).GetComponentInChildren<Text> ().text = string.Format ("{0:00} : {1:00} : {2:000}", Mathf.Floor (minutes), seconds, fraction);
										}
										//Award Goals
										if (MainScript.goals[0] == 0) {
												// Each goal still at 0 is checked and, if met, saves
												// its reward under missionN and is marked 1; a goal
												// already met saves 0 instead.
												if (place == 1) {
													SecPlayerPrefs.SecurePlayerPrefs.SetInt ("mission1",500);
														MainScript.goals [0] = 1;
												}
										} else {
											SecPlayerPrefs.SecurePlayerPrefs.SetInt ("mission1",0);
										}
										if (MainScript.goals[1] == 0) {
												// The time is packed as mm ss fff digits and parsed;
												// e.g. 0:59.99 gives 0059099 = 59099, which passes,
												// and 1:05.42 gives 105042, which fails, so the
												// limit is one minute.
												if (int.Parse (string.Format ("{0:00}{1:00}{2:000}", Mathf.Floor (minutes), seconds, fraction)) <= 100000) {
													SecPlayerPrefs.SecurePlayerPrefs.SetInt ("mission2",600);
														MainScript.goals [1] = 1;
												}
										} else {
											SecPlayerPrefs.SecurePlayerPrefs.SetInt ("mission2",0);
										}
										if (MainScript.goals[2] == 0) {
												// The bonus needs every coin in the level, compared
												// with MainScript.coinsInLevel.
												if (coins == MainScript.coinsInLevel) {
													SecPlayerPrefs.SecurePlayerPrefs.SetInt ("mission3",600);
														MainScript.goals [2] = 1;
												}
										} else {
										SecPlayerPrefs.SecurePlayerPrefs.SetInt ("mission3",0);
									}
										if (MainScript.goals[3] == 0) {
												if (fails == 0) {
													SecPlayerPrefs.SecurePlayerPrefs.SetInt ("mission4",800);
														MainScript.goals [3] = 1;
												}
										} else {
										SecPlayerPrefs.SecurePlayerPrefs.SetInt ("mission4",0);
									}
										// Sends the finish time as "mm:ss:fff" text to the sqlSend
										// object.
										sqlSend.SendMessage("post",string.Format("{0:00}:{1:00}:{2:000}", Mathf.Floor(minutes), seconds, fraction));
										MainScript.writeLevelGoals (Level);
										SecPlayerPrefs.SecurePlayerPrefs.SetInt ("coinsEarned",coins);
										// globalGoals
										float timeDriven, drivenHours, drivenMinutes, drivenSeconds, drivenFraction;
										// Lifetime driving time builds up across races.
										timeDriven = SecPlayerPrefs.SecurePlayerPrefs.GetFloat ("gTime",0.0f) + time;
										SecPlayerPrefs.SecurePlayerPrefs.SetFloat ("gTime",timeDriven);
										// e.g. 3725.5 s gives hours 1, minutes 62.09 % 60 → 2,
										// seconds 5 and fraction 50, shown as 01 : 02 : 05 : 050.
										drivenHours = timeDriven / 3600.0f;
										drivenMinutes = timeDriven / 60.0f % 60.0f;
										drivenSeconds = Mathf.Floor (timeDriven % 60.0f);
										drivenFraction = Mathf.Floor (timeDriven * 100.0f % 100.0f);
										SecPlayerPrefs.SecurePlayerPrefs.SetString ("globalTimeDriven",string.Format ("{0:00} : {1:00} : {2:00} : {3:000}",
							Mathf.Floor (drivenHours),
							Mathf.Floor (drivenMinutes),
							drivenSeconds,
							drivenFraction));
										SecPlayerPrefs.SecurePlayerPrefs.SetInt ("globalAccidents",MainScript.globalAccidents + fails);
										SecPlayerPrefs.SecurePlayerPrefs.SetInt ("globalAmountTracks",MainScript.globalAmountTracks + 1);
										SecPlayerPrefs.SecurePlayerPrefs.SetInt ("globalRot360",SecPlayerPrefs.SecurePlayerPrefs.GetInt ("globalRot360", 0) + rot360);
										// Saves all values written during this finish at once.
										SecPlayerPrefs.SecurePlayerPrefs.Save();
								}

						}






						// Wheel contact is tested every physics step and read by the dust, tilt,
						// flip and jump logic.
						isGrounded = bw.GetComponent<Collider2D> ().IsTouchingLayers (ground_layers);
						isGrounded2 = fw.GetComponent<Collider2D> ().IsTouchingLayers (ground_layers);
						isGrounded = bw.GetComponent<Collider2D> ().IsTouchingLayers (ground_layers);
						speedReg = bw.GetComponent<Collider2D> ().IsTouchingLayers (speed_layers);

						// After the finish the motors are no longer updated from force.
						if (!endG) {
								if (used) {
										Motor = wheelF.motor;
										Motor = wheelR.motor;
										Motor.motorSpeed = force;
										Motor.maxMotorTorque = maxMotorSpeed;
										wheelF.motor = Motor;
										wheelR.motor = Motor;

								}
						}
						  // The sign is flipped, so a positive maxSpeed becomes a negative motor
						  // speed, the same as in the player's Update.
						  if (enemy) {
								Force (-maxSpeed);
						Vector2 ownPos = new Vector2 (transform.position.x, transform.position.y);
						Vector2 playerPos = new Vector2 (humanPlayer.transform.position.x, humanPlayer.transform.position.y);

						float distance = Vector2.Distance(ownPos, playerPos);
						// The opponent throws only inside a 0.1-unit distance band, behind the
						// player and with bombs left, so a pass normally lasts only one or a few
						// physics steps.
						if(distance>34.01 && distance<34.11)
						{
							if(transform.position.x < humanPlayer.transform.position.x
						   && whichItem > 0) {
								// The bomb spawns 8 units ahead and 4 up, keeps the car's velocity
								// and spin, and gets a forward push that grows with the car's
								// horizontal speed.
								GameObject bomb = Instantiate (item, new Vector3 (transform.position.x + 8, transform.position.y + 4, transform.position.z), transform.rotation) as GameObject;
								whichItem--;
								bomb.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Math.Abs (70 * rb.velocity.x) + 12111, 14222));
								bomb.GetComponent<Rigidbody2D> ().velocity = rb.velocity;
								bomb.GetComponent<Rigidbody2D> ().angularVelocity = -420;
								// The bomb is sent the "Destroy" message straight after launch.
								bomb.SendMessage ("Destroy");
							}

						}

								// Outside a boost or respawn, the opponent always aims for its
								// normal cap.
								if (!isSPeedReg && !stopping) {
										maxSpeed = mspo;
								}
								if (stopping) {
										maxSpeed = 0f;
								}
								// Each wheel's dust turns on only while that wheel is on the
								// ground.
								if (isGrounded && !stopping) {
										em3.enabled = true;
								}
								if (!isGrounded) {
										em3.enabled = false;

								}
								if (isGrounded2 && !stopping) {
										em2.enabled = true;
								}
								if (!isGrounded2) {
										em2.enabled = false;

								}
								// With both wheels in the air, the opponent eases its angle toward
								// -16 degrees; the step grows through lerpMe the longer it is
								// airborne.
								if (!isGrounded && !isGrounded2) {
										rb.MoveRotation (Mathf.Lerp (rb.rotation, -16f, 0.005f * lerpMe ()));

								}

						}

						if (!enemy) {



								// Touch tilt only works in the air; it rotates the car clockwise
								// and removes motor torque so the wheels stop pushing.
								if (used && !stopping && touchRight) {
										if (!isGrounded && !isGrounded2) {
												rb.MoveRotation (rb.rotation - lerpMe ());
												maxMotorSpeed = 0f;
										}
								}



								if (used && !stopping && touchLeft) {
										if (!isGrounded && !isGrounded2) {
												rb.MoveRotation (rb.rotation + lerpMe ());
												maxMotorSpeed = 0f;
										}
								}







						

								// Both wheels down ends an air phase: the flip tracking is reset
								// and, before the finish, the torque cap comes back.
								if (isGrounded && isGrounded2) {

										if (!endG) {
												maxMotorSpeed = mmspo;
										}
										WindupRotation = 0f;
										deltaRotation = 0f;
										currentRotation = 0f;
										ausgleich = 0f;
										isausgleich = true;
								}
								// deltaRotation is the previous angle minus the current one,
								// wrapped; e.g. going from 5 to 355 gives -350 + 360 = 10, a
								// 10-degree clockwise turn.
								if (!isGrounded && !isGrounded2 && !stopping) {
										deltaRotation = currentRotation - rb.transform.eulerAngles.z;
										currentRotation = rb.transform.eulerAngles.z;
										if (deltaRotation >= 300) {
												deltaRotation -= 360;
										}
										if (deltaRotation <= -300) {
												deltaRotation += 360;
										}
										WindupRotation += deltaRotation;
										
										// On the first airborne step after a reset, the total is
										// negated and kept in ausgleich; e.g. a takeoff at 20
										// degrees gives delta -20, so WindupRotation becomes 20.
										if (isausgleich) {
												ausgleich = WindupRotation;
												WindupRotation = -ausgleich;
												isausgleich = false;
										}
										// Above 339 or below -309 degrees counts as one flip; the
										// tracking then starts over from zero.
										if (WindupRotation > 339f || WindupRotation< -309f) {
												d360.text = "360 Degrees!!";
												d360.GetComponent<Animator> ().SetTrigger ("drehung");
												rot360++;
												WindupRotation = 0f;
												deltaRotation = 0f;
												currentRotation = 0f;
										}
								}





		
								// The arrow keys tilt the car in the air the same way as the touch
								// buttons and also remove motor torque.
								if (Input.GetKey (KeyCode.RightArrow)) {
										if (Input.GetKey (KeyCode.RightArrow) || (used && !stopping)) {
												if (!isGrounded && !isGrounded2 && !stopping) {
														rb.MoveRotation (rb.rotation - lerpMe ());
														maxMotorSpeed = 0f;
												}
										}
								}



									if (Input.GetKey (KeyCode.LeftArrow)) {
										if (Input.GetKey (KeyCode.LeftArrow) || (used && !stopping) || (used && !stopping && touchRight)) {
												if (!isGrounded && !isGrounded2 && !stopping) {
														rb.MoveRotation (rb.rotation + lerpMe ());
														maxMotorSpeed = 0f;
												}
										}
								}
		





						}

				}
		// After the finish, a motor speed of 0 with 4000 torque holds the wheels in place and acts
		// as a brake.
		if (gamestate == 4) {
			Debug.Log(gamestate);
			Motor = wheelF.motor;
			Motor = wheelR.motor;
			Motor.motorSpeed = 0f;
			Motor.maxMotorTorque = 4000f;
			wheelF.useMotor = true;
			wheelR.useMotor = true;
			wheelF.motor = Motor;
			wheelR.motor = Motor;
		}
	}

	
		Vector3 headPos;
		Quaternion headRot;

	/// <summary>
	/// Flips this run; added to globalRot360 at the finish.
	/// </summary>
	int rot360;

	/// <summary>
	/// Optional joint; StopGame turns off its motor only if it is assigned.
	/// </summary>
	public HingeJoint2D bycicleJoint;
		Vector3 currentEuler;
		float gearRPM;
	Vector3 previousEuler;
	float yDegreesPerSecond;
	/// <summary>
	/// Base engine pitch that the speed-based pitch is added to.
	/// </summary>
	public float soundPitch;
	/// <summary>
	/// Set by a dynamite hit so dynamiteExplo pushes are ignored until the respawn coroutine ends.
	/// </summary>
	bool iscomp = false;
	/// <summary>
	/// Makes the next ragdoll get a blast push instead of the car's doubled velocity.
	/// </summary>
	bool explo;
	
	/// <summary>
	/// Tilt step in degrees that grows with air time; currentLerpTime goes up by deltaTime on each
	/// call and stops at 1 s. Since t is clamped, the result reaches 3.4 once 200·perc·dt ≥ 1; e.g.
	/// with dt 0.02 and perc 0.1, t = 0.4 gives 1.36. Update and ReleaseGas reset it to 0.
	/// </summary>
	public float lerpMe() {
		currentLerpTime += Time.deltaTime;
		if (currentLerpTime > lerpTime) {
			currentLerpTime = lerpTime;

		}
		float perc = currentLerpTime / lerpTime;
		lerpVal = Mathf.Lerp (0f, lerpMax, (200 * perc) * Time.deltaTime); 	
				return lerpVal;
		}
	
	
/// <summary>
/// Handles sound, the HUD, the player's input, timing and bombs every frame; opponents only get
/// sound and the progress bar.
/// </summary>
void Update() {

			gamestate = MainScript.gamestate;
			RoadMap.value = wheelMeshF.transform.position.x;
		if (gamestate == 1 || gamestate == 3 || gamestate == 4) {
				if(used) {
					// Pitch moves toward the base plus x velocity / 23; e.g. 23 units/s raises it
					// by 1.
					ad.pitch = Mathf.Lerp(ad.pitch, soundPitch + (rb.velocity.x/23), 3 * Time.deltaTime);
				}
			if(!used) {
				ad.pitch = Mathf.Lerp(ad.pitch, soundPitch , 2 * Time.deltaTime);
			}

		}
		// No dust outside the race state.
		if (gamestate != 1) {
			em2.enabled = false;
			em3.enabled = false;
		}

		if (gamestate == 1 && startG) {





			// gearRPM comes from the frame-to-frame change in the rear wheel mesh's z angle; e.g.
			// 60 degrees in 0.1 s is 600 deg/s, giving gearRPM 100.
			currentEuler = wheelMeshR.rotation.eulerAngles;
			yDegreesPerSecond = Mathf.Abs (currentEuler.z - previousEuler.z) / Time.deltaTime;
			
			
			gearRPM = (10f / 60f) * yDegreesPerSecond;
			previousEuler = currentEuler;
				
				// Any wheel on the ground resets the air time, so the tilt rate in lerpMe starts
				// small again on the next jump.
				if (isGrounded || isGrounded2) {

						currentLerpTime = 0;

				}
		
		if (!enemy) {
			if (isStarting) {
				
						time += Time.deltaTime;
						
						
				}
				// e.g. time 83.456 gives minutes 1.39 (floored when shown), seconds 23 and
				// fraction 45.
				minutes = time / 60;
				seconds = Mathf.Floor (time % 60);
				fraction = Mathf.Floor ((time * 100) % 100);
			whichItem = MainScript.globalBombsAmount;
				// The motor target follows maxSpeed every frame, so setting maxSpeed is what
				// drives the car.
				Force (-maxSpeed);
				// A right press gives the normal cap and a left press gives the reverse cap;
				// pressing both in the same frame does neither.
				if (Input.GetKeyDown (KeyCode.RightArrow) && !Input.GetKeyDown (KeyCode.LeftArrow) && !stopping && !isSPeedReg) {
						maxSpeed = mspo;
				}
				if (Input.GetKeyDown (KeyCode.LeftArrow) && !Input.GetKeyDown (KeyCode.RightArrow) && !stopping) {
						
						maxSpeed = -mspo;
						
						isSPeedReg = false;
				}
				if (Input.GetKeyUp (KeyCode.LeftArrow) && Input.GetKeyDown (KeyCode.RightArrow) && !stopping && !isSPeedReg) {

						maxSpeed = mspo;
				}
				// Releasing either arrow stops the drive and resets the tilt ramp, unless a boost
				// or respawn is under way.
				if (Input.GetKeyUp (KeyCode.LeftArrow) || Input.GetKeyUp (KeyCode.RightArrow)) {
						if (!stopping && !isSPeedReg) {
								maxSpeed = 0f;
								currentLerpTime = 0f;
						}

				}




				// A space press spends one bomb from both the local and the global count and saves
				// the new count.
				if (whichItem > 0 && Input.GetKeyDown (KeyCode.Space)&& !stopping) {
						whichItem--;
					MainScript.globalBombsAmount--;
						GameObject bomb = Instantiate (item, new Vector3 (transform.position.x + 8, transform.position.y + 4, transform.position.z), transform.rotation) as GameObject;
						bomb.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Math.Abs (60 * rb.velocity.x) + 9111, 14222));
						bomb.GetComponent<Rigidbody2D> ().velocity = rb.velocity;
						bomb.GetComponent<Rigidbody2D> ().angularVelocity = -420;
						bomb.SendMessage ("Destroy");
					SecPlayerPrefs.SecurePlayerPrefs.SetInt("whichItem", whichItem);
				}
				// Once no bombs are left, the bomb button stops responding.
				if (whichItem == 0) {
					GameObject.Find ("bombButton").GetComponent<Button> ().interactable = false;
				}

				// A jump needs at least one wheel on the ground and no respawn in progress.
				if (Input.GetKeyDown (KeyCode.UpArrow)) {
						if (isGrounded || isGrounded2) {

								if (!stopping) {
									jumping ();
						
										jump.Play ();
								}
						}
				}


				// Dust only shows while the car is being driven.
				if (used) {
						if (isGrounded) {
								em3.enabled = true;
						}
						if (!isGrounded) {
								em3.enabled = false;
						}
						
						if (isGrounded2) {
								em2.enabled = true;
						}
						if (!isGrounded2) {
								em2.enabled = false;
						}
				}

				if (!used) {
						em2.enabled = false;
						em3.enabled = false;
				}
			}
		}
		// The HUD shows coins out of the level total and the race time as mm : ss : fff.
		if (!enemy) {
						CoinsText.text = coins + " / " + MainScript.coinsInLevel;

						timeText.text = string.Format ("{0:00} : {1:00} : {2:000}", Mathf.Floor (minutes), seconds, fraction);
		



				}
				
				
				
				
}





		/// <summary>
		/// Starts the timer and turns on the race logic in FixedUpdate and Update.
		/// </summary>
		public void startGame() {

		
				isStarting = true;
				startG = true;

		}


	
	/// <summary>
	/// A nonzero speed is stored and marks the car as driven; zero turns both motors off so the
	/// wheels roll freely.
	/// </summary>
	public void Force(float speed) {

		if (speed != 0) {
			force=speed;

				used = true;
				

	
		} else {
			force=0f;
	 used =false;
			wheelF.useMotor = false;
			wheelR.useMotor = false;
		}
}
	/// <summary>
	/// The touch gas button sets the forward cap and marks touchRight for air tilt.
	/// </summary>
	public void GiveGas() {
		touchRight = true;
		if (! stopping && !isSPeedReg) {
			maxSpeed = mspo;
		
		}
			
	}
	/// <summary>
	/// Button version of the space-key throw; it works only after the race has started.
	/// </summary>
	public void throwBomb  () {
				if (startG&&!stopping && whichItem > 0) {
            MainScript.globalBombsAmount--;
            whichItem--;
			GameObject bomb = Instantiate (item, new Vector3 (transform.position.x + 8, transform.position.y + 4, transform.position.z), transform.rotation) as GameObject;
			bomb.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Math.Abs (60 * rb.velocity.x) + 9111, 14222));
			bomb.GetComponent<Rigidbody2D> ().velocity = rb.velocity;
			bomb.GetComponent<Rigidbody2D> ().angularVelocity = -420;
			bomb.SendMessage ("Destroy");
			SecPlayerPrefs.SecurePlayerPrefs.SetInt("whichItem", whichItem);
		}
	}
	public void GiveBackwards() {
		touchLeft = true;
		if (! stopping && !isSPeedReg) {
			maxSpeed = -mspo;
		}
		
	}
	/// <summary>
	/// Clears both touch flags so touch tilt stops; the speed is reset only outside a boost or
	/// respawn.
	/// </summary>
	public void ReleaseGas() {
		if (! stopping && !isSPeedReg) {
			maxSpeed = 0f;
			currentLerpTime = 0f;
		}
		touchRight = false;
		touchLeft = false;
			
	}
		/// <summary>
		/// Turns off every motor and clears force; used both at the start and the end of a respawn.
		/// </summary>
		public void StopGame () {
			force=0f;
			used = false;
		if (bycicleJoint != null) {
			bycicleJoint.useMotor = false;
		}
			wheelF.useMotor = false;
			wheelR.useMotor = false;
		}
/// <summary>
/// Two-second boost: raises the speed and torque caps to 1.5 times the base values and shows the
/// fire effect, then restores the normal caps.
/// </summary>
public IEnumerator speeding ()
		{
		isSPeedReg = true;
		maxMotorSpeed = mmsp;
		maxSpeed = msp;		
		em.enabled = true;
		yield return new WaitForSeconds(2f);
		isSPeedReg = false;
		maxSpeed = mspo;
		maxMotorSpeed = mmspo;
		em.enabled = false;
		
		
		}

		/// <summary>
		/// Upward force on the body and on each wheel, only when a wheel is touching ground.
		/// </summary>
		public void jumping() {
		if (isGrounded || isGrounded2) {
				rb.AddForce (new Vector2 (0f, 114111f));

				wheelCollF.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0f, 34111f));
				wheelCollR.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0f, 34111f));

				jump.Play ();
		};
}
		public GameObject originalPlayer;
	/// <summary>
	/// Handles pickups and hazards by tag; during a respawn (stopping) none of them apply.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D coll) {
		// Only the player collects coins.
		if ((coll.gameObject.tag == "coin") && !enemy && startG && !stopping) {
			coll.gameObject.SendMessage("Destroy");
			coins += 1;
				}
				if ((coll.gameObject.tag == "dynamite") && startG && !stopping) {
						iscomp = true;
						coll.gameObject.SendMessage ("Destroy");
						// The knockback is opposite to the direction of travel; Mathf.Sign(0) is
						// 1, so a car at rest is pushed toward -x.
						rb.AddForce (new Vector2 (-421000f*Mathf.Sign(rb.velocity.x), 141100f));
						explo = true;
						staticPlayer.SendMessage ("dead");
						// Ends any boost; the rider's "dead" message starts the crash handling
						// elsewhere.
						StopCoroutine (routineSpeeder);
				} 
						if ((coll.gameObject.tag == "dynamiteFriendly") && startG && !stopping) {
							iscomp = true;
								coll.gameObject.SendMessage ("Destroy");
								// Friendly dynamite pushes the car forward and up.
								rb.AddForce (new Vector2 (1621000f, 241100f));
						}
						// The blast from a nearby explosion is skipped if this car was already hit
						// directly.
						if ((coll.gameObject.tag == "dynamiteExplo") && startG && !stopping && !iscomp) {
								rb.AddForce (new Vector2 (-1421000f*Mathf.Sign(rb.velocity.x), 441100f));
						}
						if ((coll.gameObject.tag == "pig") && startG && !stopping) {
								coll.gameObject.SendMessage ("Destroy");
								staticPlayer.SendMessage ("dead");
								StopCoroutine (routineSpeeder);
						} 
			

				// A new enumerator restarts the boost, so each pad gives a full fresh 2 s.
				if (coll.gameObject.tag == "speedReg"&& !stopping) {
				StopCoroutine (routineSpeeder);
				routineSpeeder = speeding ();
				StartCoroutine (routineSpeeder);			
		}
		// Opponents jump automatically at jump triggers.
		if (coll.gameObject.tag == "jumping" && !stopping && enemy) {
			if (isGrounded || isGrounded2) {
				jumping();
			}
		}
		
		
}
	public IEnumerator routineSpeeder;
	
	public ParticleSystem fire;

		GameObject currSuit; 
	
		/// <summary>
		/// Crash entry point. loosePlayer is started first because it assigns player before its
		/// first yield, and looseCoins needs player right away.
		/// </summary>
		public void restart() {
			fails++;
			StopCoroutine (routineSpeeder);
		StartCoroutine (loosePlayer ());
		StartCoroutine (looseCoins ());
		
}

	/// <summary>
	/// Drops up to looseCoinsNr coins 0.1 s apart at the ragdoll's position; with no coins the loop
	/// ends without waiting.
	/// </summary>
	IEnumerator looseCoins() {
				
				for(int i =0; i<looseCoinsNr; i++) {
						if(coins > 0){
								coins--;

								GameObject.Find ("loosecoins").transform.position =player.transform.position;
								GameObject.Find ("loosecoins").GetComponent<ParticleSystem>().Emit (1);
									GameObject.Find ("loosecoins").GetComponent<AudioSource>().Play ();
								yield return new WaitForSeconds (0.1f);
						} 

				}

	}
	
	/// <summary>
	/// Replaces the rider with a ragdoll copy, waits respawntime, then puts the car back up the
	/// track from the ragdoll and restores control.
	/// </summary>
	IEnumerator loosePlayer() {
		StopGame ();
		WindupRotation = 0f;
		deltaRotation = 0f;
		currentRotation = 0f;
		ausgleich = 0f;
		isausgleich = true;
		maxMotorSpeed = mmspo;
		
		maxSpeed = 0;
		used = false;

		StopCoroutine (routineSpeeder);
		
		isSPeedReg = false;
		

				em.enabled = false;
		// Until the coroutine ends, the finish, input, pickups and motor updates are all paused.
		readyForGoal = false;
		stopping = true;
		if (enemy) {
			// Opponents copy the pose from originalPlayer instead of the suit.
			currSuit = originalPlayer;
				}
				// The ragdoll is parented next to the suit so it can take its local position,
				// copies each bone's rotation, and is then unparented.
				player = Instantiate (humanPrefab, new Vector3 (currSuit.transform.position.x, currSuit.transform.position.y, currSuit.transform.position.z), currSuit.transform.rotation) as GameObject;
				player.transform.parent = currSuit.transform.parent;
				player.transform.localPosition = currSuit.transform.localPosition;
				player.transform.GetChild (0).GetChild (1).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (0).GetComponentInChildren<Rigidbody2D> ().rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (0).transform.eulerAngles.z;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (0).GetChild (0).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (0).GetChild (0).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (1).GetComponentInChildren<Rigidbody2D> ().rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (1).transform.eulerAngles.z;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (1).GetChild (0).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (1).GetChild (0).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).GetComponentInChildren<Rigidbody2D> ().rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).GetComponentInChildren<Rigidbody2D> ().rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (1).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (1).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (0).GetComponentInChildren<Rigidbody2D> ().rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (0).transform.eulerAngles.z;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (0).GetChild (0).GetChild (0).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (0).GetChild (0).GetChild (0).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (2).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (2).transform.rotation;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (0).GetComponentInChildren<Rigidbody2D> ().rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (0).transform.eulerAngles.z;
				player.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).transform.rotation = currSuit.transform.GetChild (0).GetChild (1).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).transform.rotation;
				player.transform.GetChild (1).transform.rotation = currSuit.transform.GetChild (1).transform.rotation;
				player.transform.parent = null;



				if (!enemy) {
			d360.text = "Fail!!";
						d360.GetComponent<Animator> ().SetTrigger ("fail");
						player.name = "carPlayer";
				} 
				else
					player.name = "carEnemy";

		player.gameObject.SetActive (true);
		// The ragdoll flies off at twice the car's velocity, or with a blast push after a dynamite
		// hit.
		if (!explo) {
			player.GetComponent<Rigidbody2D> ().velocity = 2 * rb.velocity;
		} else {
			player.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-161100f*Mathf.Sign(rb.velocity.x), 121100f));
			explo = false;
		}
				player.GetComponent<Rigidbody2D> ().angularVelocity = rb.angularVelocity;

				object[] playerinfo = new object[2];
				if (enemy)
						playerinfo [0] = "carEnemy";
				if (!enemy)
						playerinfo [0] = "carPlayer";
				playerinfo [1] = "true";
				// The camera follows the named object while the flag is "true"; the second message
				// with "false" hands control back.
				GameObject.Find ("driving_cam").SendMessage ("lookAtMe",playerinfo);

				yield return new WaitForSeconds (respawntime);
				
				
				
				
			
			
			// The car is placed 6 units ahead of and 5.5 units above the ragdoll's first child.
			transform.position = new Vector3 (player.transform.GetChild (0).position.x + 6f, player.transform.GetChild (0).position.y + 5.5f, transform.position.z);
				
				staticPlayer.SendMessage ("activateEntering");
		
		
		
				// Restores the rider pose saved in Start.
				staticPlayer.transform.localPosition = headPos;
				staticPlayer.transform.localRotation = headRot;
		
		
				
				
				object[] playerinfo2 = new object[2];
				if (enemy)
						playerinfo2 [0] = "carEnemy";
				if (!enemy)
						playerinfo2 [0] = "carPlayer";
				playerinfo2 [1] = "false";
				GameObject.Find ("driving_cam").SendMessage ("lookAtMe",playerinfo2);
				// The body is kinematic while its pose and velocities are set to zero, then made
				// dynamic again.
				rb.isKinematic = true;

				transform.rotation = carRotation;

				Destroy (player);

				wheelCollF.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 0f);
				wheelCollF.GetComponent<Rigidbody2D> ().angularVelocity = 0f;
				wheelCollR.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 0f);
				wheelCollR.GetComponent<Rigidbody2D> ().angularVelocity = 0f;
				rb.velocity = new Vector2 (0f, 0f);
				rb.MoveRotation (0f);
				rb.rotation = 0f;
				rb.angularVelocity = 0f;
		GameObject.Find ("rebirth").transform.position = new Vector3 (rb.transform.position.x+0.8f, rb.transform.position.y, rb.transform.position.z);
				WindupRotation = 0f;
				deltaRotation = 0f;
				currentRotation = 0f;
				ausgleich = 0f;
				isausgleich = true;
		rb.isKinematic = false;
		StopGame ();
		readyForGoal = true;
		stopping = false;
		// Rebirth particles appear in bursts over about 1.1 s; iscomp is cleared only at the end.
		GameObject.Find ("rebirth").GetComponent<ParticleSystem>().Emit (1);
		yield return new WaitForSeconds (0.2f);		GameObject.Find ("rebirth").GetComponent<ParticleSystem>().Emit (1);
		yield return new WaitForSeconds (0.2f);		GameObject.Find ("rebirth").GetComponent<ParticleSystem>().Emit (1);
				GameObject.Find ("rebirth").GetComponent<ParticleSystem>().Emit (1);
		yield return new WaitForSeconds (0.2f);		GameObject.Find ("rebirth").GetComponent<ParticleSystem>().Emit (1);
				GameObject.Find ("rebirth").GetComponent<ParticleSystem>().Emit (1);
		yield return new WaitForSeconds (0.5f);
				GameObject.Find ("rebirth").GetComponent<ParticleSystem>().Emit (0);
				iscomp = false;
	}

}
