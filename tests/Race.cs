/*
 * Builds a race scene for the tests that derive from it: the main object, shared UI texts, two
 * coins, a bomb template, the player's car with a driver body, three enemy cars behind it, and a
 * following camera with its countdown lights. The constructor runs after Scene's, so each test
 * instance starts from an empty scene. go then loads the scene and starts the chosen cars at once,
 * and touch delivers trigger contacts by hand because nothing collides by itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A race's objects, laid out the way Player, CamFollow and the scripts beside them look them up.</summary>
public class Race : Scene
{
	/// <summary>
	/// These are masks for layers 8, 9 and 10 (256, 512, 1024). The same values go into Player's
	/// layer fields and into the wheels' Collider2D.touching, so a wheel whose touching is set to
	/// goal reaches the endpoint mask.
	/// </summary>
	protected const int ground = 1 << 8, speedStrip = 1 << 9, goal = 1 << 10;
	protected MainScript mainScript;
	protected Player car;
	protected human driver;
	protected CamFollow follow;
	protected Player[] opponents;
	protected Text timeText, coinsText, d360, place;
	protected GameObject[] coins;

	/// <summary>
	/// Adds "part" children until index exists, then returns that child. For example, index 1 on a
	/// childless transform adds two parts and returns the second.
	/// </summary>
	static Transform child(Transform t, int index)
	{
		while (t.childCount <= index) obj("part", t);
		return t.GetChild(index);
	}

	/// <summary>A driver's body: the child paths that Player walks, a Rigidbody2D on each part.</summary>
	static GameObject body(string name, Transform parent)
	{
		GameObject root = obj(name, parent);
		// Each path is walked step by step with child, creating any missing level. Later paths
		// reuse the children made by earlier ones, so "0/1/0/1/0" branches off the same 0/1/0 as
		// the first path.
		foreach (string path in new[] { "0/1/0/0/0", "0/1/0/1/0", "0/1/0/2/0/0/0", "0/1/0/2/0/0/1/0/0/0", "0/1/0/2/0/0/2/0/0/0", "1" })
			path.Split('/').Select(int.Parse).Aggregate(root.transform, child);
		// Every Transform found under the body gets its own Rigidbody2D, including each
		// intermediate "part".
		foreach (Transform t in root.GetComponentsInChildren<Transform>()) t.gameObject.AddComponent<Rigidbody2D>();
		return root;
	}

	/// <summary>
	/// Builds one Player at x with two WheelJoint2D on its own object. The front and back wheel
	/// objects each serve as wheel body, collider and mesh. They start touching ground, so the car
	/// counts as standing.
	/// </summary>
	Player vehicle(string name, bool enemy, float x)
	{
		Player p = add<Player>(name);
		p.transform.position = new Vector3(x, 0, 0);
		p.gameObject.AddComponent<Rigidbody2D>().mass = 100;
		(p.wheelF, p.wheelR) = (p.gameObject.AddComponent<WheelJoint2D>(), p.gameObject.AddComponent<WheelJoint2D>());
		// "suits" is created first, so it is child 0 of the car, where the constructor later hangs
		// the driver body.
		obj("suits", p.transform);
		Transform front = obj("front", p.transform).transform, back = obj("back", p.transform).transform;
		foreach (Transform w in new[] { front, back }) { w.gameObject.AddComponent<Rigidbody2D>(); w.gameObject.AddComponent<Collider2D>().touching = ground; }
		(p.fw, p.wheelCollF, p.wheelMeshF, p.bw, p.wheelCollR, p.wheelMeshR) = (front, front, front, back, back, back);
		(p.fire, p.dirt, p.dirt2, p.konfetti) = (add<ParticleSystem>("fire"), add<ParticleSystem>("dirt"), add<ParticleSystem>("dirt2"), add<ParticleSystem>("konfetti"));
		(p.ad, p.jump) = (add<AudioSource>("motorSound"), add<AudioSource>("jumpSound"));
		(p.ground_layers, p.speed_layers, p.endpoint) = (ground, speedStrip, goal);
		(p.enemy, p.maxSpeed, p.maxMotorSpeed, p.soundPitch) = (enemy, 800, 1000, 1);
		(p.cOM, p.RoadMap, p.item) = (p.gameObject, add<Slider>("roadMap"), bomb);
		(p.timeText, p.CoinsText, p.d360, p.placeString) = (timeText, coinsText, d360, place);
		// The ragdoll template and the original player are the same unparented body.
		p.humanPrefab = p.originalPlayer = body("enemyDriver", null);
		p.staticPlayer = obj("head", p.transform);
		p.sqlSend = add<sqlPost>("sql").gameObject;
		return p;
	}

	/// <summary>
	/// This is the item template handed to every vehicle. It must be assigned before vehicle is
	/// first called.
	/// </summary>
	GameObject bomb;

	/// <summary>
	/// Order matters here: the texts and bomb must exist before vehicle copies them into each
	/// Player, and the car before the camera targets it.
	/// </summary>
	protected Race()
	{
		mainScript = main();
		mainScript.finalMission = mainScript.gameObject.AddComponent<AudioSource>();
		(mainScript.finish = obj("finish").transform).position = new Vector3(500, 0, 0);
		(timeText, coinsText, d360, place) = (add<Text>("time"), add<Text>("coins"), add<Text>("d360"), add<Text>("place"));
		d360.gameObject.AddComponent<Animator>();
		obj("line", place.transform);
		add<Text>("placeTime", place.transform);
		// Two coin objects are tagged "coin"; the tests expect the coin text "1 / 2" after one
		// pickup.
		coins = Enumerable.Range(0, 2).Select(i => dropped(add<MovingParts>("coin").gameObject, "coin")).ToArray();
		bomb = dropped(add<dynamite>("bomb").gameObject, "bomb");
		bomb.GetComponent<dynamite>().isBomb = true;
		bomb.AddComponent<CircleCollider2D>();
		bomb.AddComponent<Rigidbody2D>();
		// Five bomb parts make GetChild(4) valid for the blast collider. RaceTests also checks
		// child 3 on a thrown copy.
		for (int i = 0; i < 5; i++) obj("bombPart", bomb.transform);
		add<CircleCollider2D>("blast", bomb.transform.GetChild(4));
		add<Button>("bombButton");
		(add<ParticleSystem>("loosecoins")).gameObject.AddComponent<AudioSource>();
		add<ParticleSystem>("rebirth");
		GameObject container = obj("rigidBodyContainer");
		body("human_p0", container.transform);

		car = vehicle("body_0", false, 0);
		GameObject driverBody = body("suit0", car.transform.GetChild(0));
		// The driver's human component sits at path 0/1/0/2/0/0/0 of its body, one of the paths
		// that body creates.
		driver = driverBody.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(0).GetChild(0).GetChild(0).gameObject.AddComponent<human>();
		(driver.rigid, driver.mainObject, driver.humanBody) = (true, car.transform, obj("humanBody").transform);
		car.gameObject.AddComponent<HingeJoint2D>();
		car.gameObject.AddComponent<SpringJoint2D>();
		car.gameObject.AddComponent<SpringJoint2D>();
		// The opponents start 5, 10 and 15 units behind the car at x 0.
		opponents = new[] { vehicle("P1", true, -5), vehicle("P2", true, -10), vehicle("P3", true, -15) };

		follow = camera("driving_cam", true).gameObject.AddComponent<CamFollow>();
		(follow.cam2, follow.cam3, follow.target, follow.vecEnd) = (camera("cam2", true), camera("cam3", true), car.gameObject, obj("camEnd").transform);
		(follow.P1, follow.P2, follow.P3) = (opponents[0].gameObject, opponents[1].gameObject, opponents[2].gameObject);
		(follow.startgoal, follow.allLights) = (add<AudioSource>("startSound"), obj("lights"));
		follow.allLights.AddComponent<Animator>();
		(follow.l1, follow.l2, follow.l3) = (obj("l1"), obj("l2"), obj("l3"));
		(follow.smoothinessH, follow.smoothinessV) = (2, 2);
	}

	/// <summary>Something that a car picks up or throws: hidden, sounding and sparkling on Destroy.</summary>
	protected static GameObject dropped(GameObject g, string tag)
	{
		g.tag = tag;
		g.transform.position = new Vector3(100, 50, 0);
		g.AddComponent<MeshRenderer>();
		g.AddComponent<CircleCollider2D>();
		g.AddComponent<AudioSource>();
		add<ParticleSystem>("sparks", g.transform);
		add<ParticleSystem>("smoke", g.transform);
		return g;
	}

	/// <summary>Loads the scene and starts the race at once, without the countdown.</summary>
	protected void go(params Player[] cars)
	{
		// One frame first, so the scene's start code runs before gamestate 1 is forced. Calling
		// startGame directly skips the countdown that RaceTests drives in its first test.
		Engine.Frame();
		MainScript.setGamestateViaCode(1);
		foreach (Player p in cars) p.startGame();
	}

	/// <summary>
	/// The other object must carry a Collider2D, since that is what the message delivers.
	/// </summary>
	protected static void touch(Component car, GameObject other) => car.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
}
