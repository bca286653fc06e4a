/*
 * Each test gets a freshly built Race scene. It advances time with Engine.Frame and Engine.Run,
 * presses keys through Input, or calls Player methods directly. It then checks wheels,
 * rigidbodies, cameras, UI texts, static MainScript fields and SecurePlayerPrefs. The tests cover
 * the countdown, driving, pickups and items, a driver crash, the finish and its stored rewards,
 * and the opponents.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Race
{
	[Fact]
	public void GamestateOneRunsTheCountdownThenStartsEveryCar()
	{
		Engine.Frame();
		MainScript.setGamestateViaCode(1);
		// Here is the countdown timeline as checked: at 0.5 s l1 and cam2 are on; at 1.5 s cam3 is
		// on; at 3.5 s l2 and the driving camera are on; at 4.46 s l3 is on while the cars are
		// still unmotorized.
		Engine.Run(0.5f);
		Assert.True(follow.l1.activeSelf);
		Assert.False(follow.l2.activeSelf || follow.l3.activeSelf);
		Assert.True(follow.cam2.enabled);
		Assert.False(follow.GetComponent<Camera>().enabled);
		Engine.Run(1);
		Assert.True(follow.cam3.enabled && !follow.cam2.enabled);
		Engine.Run(2);
		Assert.True(follow.l2.activeSelf);
		Assert.True(follow.GetComponent<Camera>().enabled && !follow.cam3.enabled);
		Engine.Run(0.96f);
		Assert.True(follow.l3.activeSelf);
		Assert.Equal(1f, follow.startgoal.pitch);
		Assert.All(opponents, p => Assert.False(p.wheelF.useMotor));
		Assert.Equal("00 : 00 : 000", timeText.text);

		Engine.Run(0.1f);
		// -800 is the negative of the maxSpeed of 800 set in vehicle.
		Assert.All(opponents, p => Assert.Equal(-800, p.wheelF.motor.motorSpeed));
		Engine.Run(0.5f);
		Assert.NotEqual("00 : 00 : 000", timeText.text);
		// By about 7.06 s the lights object is hidden.
		Engine.Run(2);
		Assert.False(follow.allLights.activeSelf);
	}

	[Fact]
	public void ArrowsAndButtonsDriveJumpAndTiltTheCar()
	{
		go(car);
		// RightArrow gives a negative motor speed on both wheels, and LeftArrow a positive one; a
		// released key switches the motors off.
		Input.Press(KeyCode.RightArrow);
		Engine.Run(0.1f);
		Assert.True(car.wheelF.useMotor && car.wheelR.useMotor);
		Assert.True(car.wheelF.motor.motorSpeed < 0);
		Assert.Equal(car.wheelF.motor.motorSpeed, car.wheelR.motor.motorSpeed);
		Input.Release(KeyCode.RightArrow);
		Engine.Run(0.1f);
		Assert.False(car.wheelF.useMotor || car.wheelR.useMotor);
		Input.Press(KeyCode.LeftArrow);
		Engine.Run(0.1f);
		Assert.True(car.wheelR.motor.motorSpeed > 0);
		Input.Release(KeyCode.LeftArrow);
		Engine.Frame();
		car.GiveGas();
		Engine.Run(0.1f);
		Assert.True(car.wheelF.useMotor && car.wheelF.motor.motorSpeed < 0);
		car.ReleaseGas();
		Engine.Run(0.1f);
		Assert.False(car.wheelF.useMotor);
		car.GiveBackwards();
		Engine.Run(0.1f);
		Assert.True(car.wheelF.motor.motorSpeed > 0);
		car.ReleaseGas();

		Rigidbody2D rb = car.GetComponent<Rigidbody2D>();
		// A jump needs touching wheels. Once both colliders touch nothing, a second UpArrow leaves
		// the vertical speed at 0.
		Input.Press(KeyCode.UpArrow);
		Engine.Run(0.04f);
		Assert.True(rb.velocity.y > 0);
		Assert.True(car.jump.plays > 0);
		car.fw.GetComponent<Collider2D>().touching = car.bw.GetComponent<Collider2D>().touching = 0;
		rb.velocity = Vector2.zero;
		Input.Release(KeyCode.UpArrow);
		Engine.Frame();
		Input.Press(KeyCode.UpArrow);
		Engine.Run(0.04f);
		Assert.Equal(0, rb.velocity.y);

		// Holding RightArrow while airborne turns the car. The 360 message and the "drehung"
		// trigger appear only after the turn completes, which takes 2.5 s here.
		Input.Press(KeyCode.RightArrow);
		Engine.Run(0.5f);
		Assert.InRange(car.transform.eulerAngles.z, 180, 359);
		Assert.Equal("", d360.text);
		Engine.Run(2);
		Input.Release(KeyCode.RightArrow);
		Assert.Equal("360 Degrees!!", d360.text);
		Assert.Contains("drehung", d360.GetComponent<Animator>().triggers);
	}

	[Fact]
	public void CoinsSpeedStripsBombsAndDynamite()
	{
		// whichItem starts at 2 and drops by one per throw, as the checks at 457 and 466 show.
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("whichItem", 2);
		go(car);
		Engine.Frame();
		touch(car, coins[0]);
		Engine.Frame();
		Assert.Equal("1 / 2", coinsText.text);
		Assert.False(coins[0].GetComponent<MeshRenderer>().enabled);
		Assert.Equal("none", coins[0].tag);
		Assert.True(coins[0].GetComponentInChildren<ParticleSystem>().plays > 0);

		GameObject strip = add<Collider2D>("strip").gameObject;
		strip.tag = "speedReg";
		touch(car, strip);
		car.GiveGas();
		Engine.Run(0.1f);
		Assert.True(car.fire.emission.enabled);
		// On a speed strip the motor reaches -1200 with the fire effect on. After 2 more seconds
		// the fire is off and the speed is -890.
		Assert.Equal(-1200, car.wheelF.motor.motorSpeed);
		Engine.Run(2);
		Assert.False(car.fire.emission.enabled);
		Assert.Equal(-890, car.wheelF.motor.motorSpeed);
		car.ReleaseGas();

		UnityEngine.UI.Button bombButton = GameObject.Find("bombButton").GetComponent<UnityEngine.UI.Button>();
		car.GetComponent<Rigidbody2D>().velocity = new Vector2(6, 0);
		Input.Press(KeyCode.Space);
		Engine.Frame();
		Input.Release(KeyCode.Space);
		GameObject thrown = GameObject.Find("bomb(Clone)");
		Assert.Equal(-420, thrown.GetComponent<Rigidbody2D>().angularVelocity);
		Assert.Equal(1, MainScript.globalBombsAmount);
		Assert.Equal(1, SecPlayerPrefs.SecurePlayerPrefs.GetInt("whichItem", 0));
		Assert.True(bombButton.interactable);
		Engine.Frame();
		Vector2 flying = thrown.GetComponent<Rigidbody2D>().velocity;
		// Traced: x = 6 + (360 + 9111) × 0.02 = 195.42, and y = 14222 × 0.02 = 284.44, with a
		// tolerance of 3 decimal places.
		Assert.Equal(6 + (60 * 6 + 9111) * 0.02f, flying.x, 3);
		Assert.Equal(14222 * 0.02f, flying.y, 3);
		car.throwBomb();
		Engine.Frame();
		Assert.Equal(0, MainScript.globalBombsAmount);
		Assert.Equal(0, SecPlayerPrefs.SecurePlayerPrefs.GetInt("whichItem", 9));
		Assert.False(bombButton.interactable);
		// With no item left, Space throws nothing: only the template and two clones carry the bomb
		// tag.
		Input.Press(KeyCode.Space);
		Engine.Frame();
		Input.Release(KeyCode.Space);
		Assert.Equal(new[] { "bomb", "bomb(Clone)", "bomb(Clone)" }, GameObject.FindGameObjectsWithTag("bomb").Select(g => g.name));
		// At 1.6 s the thrown bomb is kinematic with part 3 hidden; by 3.2 s both clones are gone.
		Engine.Run(1.6f);
		Assert.True(thrown.GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(thrown.transform.GetChild(3).gameObject.activeSelf);
		Engine.Run(1.6f);
		Assert.Null(GameObject.Find("bomb(Clone)"));

		GameObject tnt = add<dynamite>("tnt").gameObject;
		Race.dropped(tnt, "dynamite");
		humanBehaviour pig = add<humanBehaviour>("pig");
		pig.gameObject.AddComponent<Rigidbody2D>();
		(pig.a, pig.particle) = (add<AudioSource>("oink"), add<ParticleSystem>("feathers"));
		// Dynamite pushes the humanBehaviour left and up, disables its own collider and plays each
		// particle child once. A later contact with the car still launches the car and creates the
		// "carPlayer" ragdoll.
		touch(pig, tnt);
		Engine.Frame();
		Assert.True(pig.GetComponent<Rigidbody2D>().velocity.x < 0 && pig.GetComponent<Rigidbody2D>().velocity.y > 0);
		Assert.False(tnt.GetComponent<Collider2D>().enabled);
		Assert.All(tnt.GetComponentsInChildren<ParticleSystem>(), p => Assert.Equal(1, p.plays));
		touch(car, tnt);
		Engine.Frame();
		Assert.True(car.GetComponent<Rigidbody2D>().velocity.y > 0);
		Assert.NotNull(GameObject.Find("carPlayer"));
		Engine.Run(2.1f);
		Assert.Null(GameObject.Find("tnt"));
	}

	[Fact]
	public void AHitOnTheDriverThrowsTheRagdollLosesCoinsAndBringsTheCarBack()
	{
		go(car);
		Engine.Frame();
		touch(car, coins[0]);
		touch(car, coins[1]);
		// The hit happens at x 40 with both coins collected.
		car.transform.position = new Vector3(40, 2, 0);
		driver.SendMessage("OnCollisionEnter2D", new Collision2D());
		GameObject ragdoll = GameObject.Find("carPlayer");
		Assert.NotNull(ragdoll);
		Assert.False(driver.humanBody.gameObject.activeSelf);
		Assert.True(follow.lookAtLostPlayer);
		Assert.Equal("Fail!!", d360.text);
		Engine.Run(0.5f);
		Assert.Equal("0 / 2", coinsText.text);
		// Both collected coins are dropped: the text reads "0 / 2" and exactly 2 particles are
		// emitted.
		Assert.Equal(2, GameObject.Find("loosecoins").GetComponent<ParticleSystem>().emitted);
		// A second hit while the ragdoll is out creates no further copy.
		driver.SendMessage("OnCollisionEnter2D", new Collision2D());
		Assert.Null(GameObject.Find("carPlayer(Clone)"));

		Engine.Run(2);
		Assert.Null(GameObject.Find("carPlayer"));
		Assert.False(follow.lookAtLostPlayer);
		Assert.True(driver.humanBody.gameObject.activeSelf);
		// After about 2.5 s the ragdoll is gone and the car reappears at x 46, 6 units past where
		// it was hit.
		Assert.Equal(46, car.transform.position.x, 3);
		Assert.True(GameObject.Find("rebirth").GetComponent<ParticleSystem>().emitted > 0);
	}

	[Fact]
	public void FinishStoresPlaceMissionsGoalsStatisticsAndPostsTheTime()
	{
		using var server = new Highscores();
		// globalAmountTracks starts at 4 and is stored as 5 after the finish.
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("levelSel", 2);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("globalAmountTracks", 4);
		go(car);
		Engine.Frame();
		touch(car, coins[0]);
		touch(car, coins[1]);
		// 41.66 s of driving; the place text then reads "00 : 41 : 068", which is also the posted
		// and stored time.
		Engine.Run(41.66f);
		car.fw.GetComponent<Collider2D>().touching = goal;
		Engine.Run(0.3f);
		Assert.Equal(4, MainScript.gamestate);
		Assert.True(GameObject.Find("main").activeSelf);
		Assert.Equal("1st Place!", place.text);
		Assert.Equal("00 : 41 : 068", place.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(1, car.konfetti.plays);
		Assert.Equal(1, mainScript.finalMission.plays);
		var stored = new[] { "mission1", "mission2", "mission3", "mission4", "coinsEarned", "globalAccidents", "globalAmountTracks" };
		// The four mission rewards are 500, 600, 600 and 800, stored together with the two
		// collected coins and no accidents.
		Assert.Equal(new[] { 500, 600, 600, 800, 2, 0, 5 }, stored.Select(k => SecPlayerPrefs.SecurePlayerPrefs.GetInt(k, -1)));
		Assert.Equal(new[] { 1, 1, 1, 1 }, MainScript.readLGoalsReturn(2));
		Assert.Equal("00 : 00 : 41 : 068", SecPlayerPrefs.SecurePlayerPrefs.GetString("globalTimeDriven", ""));
		// No playerName was stored, since Scene's constructor deleted all prefs, so the post goes
		// out as "anonymous".
		Assert.StartsWith("anonymous\t00:41:068", server.scores(2));
		Assert.Equal(1, SecPlayerPrefs.SecurePlayerPrefs.GetInt("globalAmoutHighscore", 0));
	}

	[Fact]
	public void OpponentsDriveJumpThrowBombsAndTakePlaces()
	{
		Player rival = opponents[0];
		human head = rival.staticPlayer.AddComponent<human>();
		(head.rigid, head.mainObject, head.humanBody) = (true, rival.transform, obj("rivalBody").transform);
		head.transform.localPosition = new Vector3(0, 1.5f, 0);
		head.transform.localRotation = Quaternion.Euler(0, 0, 10);
		// Only the rival is started alongside the car, so opponents[1] stays unmotorized.
		go(car, rival);
		Engine.Run(0.1f);
		Assert.Equal(-800, rival.wheelF.motor.motorSpeed);
		Assert.False(opponents[1].wheelF.useMotor);

		GameObject strip = add<Collider2D>("jumpStrip").gameObject;
		strip.tag = "jumping";
		touch(rival, strip);
		Engine.Frame();
		Assert.True(rival.GetComponent<Rigidbody2D>().velocity.y > 0);

		// Placing the rival 34.05 behind the car leads it to throw: within 0.1 s three bomb clones
		// exist.
		rival.transform.position = new Vector3(car.transform.position.x - 34.05f, 0, 0);
		Engine.Run(0.1f);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("bomb").Count(g => g.name == "bomb(Clone)"));

		// The rival reaches the goal a frame before the car, so the car takes second place.
		rival.fw.GetComponent<Collider2D>().touching = goal;
		Engine.Frame();
		car.fw.GetComponent<Collider2D>().touching = goal;
		Engine.Frame();
		Assert.Equal("2nd Place!", place.text);

		head.SendMessage("OnCollisionEnter2D", new Collision2D());
		Assert.NotNull(GameObject.Find("carEnemy"));
		// After 2.5 s the enemy ragdoll is gone and the head is back at the local position and
		// rotation set at the start.
		Engine.Run(2.5f);
		Assert.Null(GameObject.Find("carEnemy"));
		Assert.Equal(new Vector3(0, 1.5f, 0), head.transform.localPosition);
		Assert.Equal(Quaternion.Euler(0, 0, 10), head.transform.localRotation);
	}

	[Fact]
	public void FinishRewardsOnlyGoalsNewlyMet()
	{
		// Goal 1 of level 0 is already stored as met before the race.
		MainScript.goals = new[] { 1, 0, 0, 0 };
		MainScript.writeLevelGoals(0);
		go(car);
		touch(car, coins[0]);
		driver.SendMessage("OnCollisionEnter2D", new Collision2D());
		Engine.Run(3);
		car.fw.GetComponent<Collider2D>().touching = goal;
		Engine.Frame();
		var stored = new[] { "mission1", "mission2", "mission3", "mission4", "globalAccidents" };
		// The already-met goal pays 0 and goal 2 pays 600. Goals 3 and 4 store nothing, so they
		// read the default -1. The crash counts as one accident.
		Assert.Equal(new[] { 0, 600, -1, -1, 1 }, stored.Select(k => SecPlayerPrefs.SecurePlayerPrefs.GetInt(k, -1)));
		Assert.Equal(new[] { 1, 1, 0, 0 }, MainScript.readLGoalsReturn(0));
	}
}
