/*
 * Drives the race components through the shared scene setup, reading saved choices from
 * PlayerPrefs and advancing time with EngineHost.Step and Run. Waypoints and AI cars are built by
 * small helpers. Several tests pin a timing window by running to just before and just after a
 * threshold. Trigger messages carry colliders whose object is tagged PlayerCar, and captured
 * console output is used to count events that must happen once.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RaceTests : Scene
{
	/// <summary>
	/// Gives two cars and two enemies with powers 150 and 170, plus four rank badges that start
	/// hidden.
	/// </summary>
	private static GetCarDetails Details(bool isPlayer)
	{
		var details = Add<GetCarDetails>();
		details.isPlayer = isPlayer;
		details.PlayerName = Label();
		details.CarName = Label();
		details.CarPower = Label();
		details.CarNames = new[] { "Xvenom", "Rapid" };
		details.EnemyName = new[] { "Max", "Lea" };
		details.EnemyCarPower = new[] { 150, 170 };
		details.Ranks = Objects(4, false);
		details.gameObject.SetActive(true);
		return details;
	}

	[Fact]
	public void RaceIntro()
	{
		// Saved index 1 picks "Rapid", whose saved top speed of 180 is shown, and rank 2 shows the
		// third badge.
		PlayerPrefs.SetInt("SelectedIndex", 1);
		PlayerPrefs.SetInt("CurrentRank", 2);
		PlayerPrefs.SetFloat("Rapid_Speed_New", 180);
		var player = Details(true);
		// With no saved name, the player is shown as "Guest".
		Assert.Equal(new[] { "Guest", "Rapid", "180" }, new[] { player.PlayerName.text, player.CarName.text, player.CarPower.text });
		Assert.True(player.Ranks[2].activeSelf);
		PlayerPrefs.SetString("PlayerName", "Ann");
		// OnEnable re-reads the saved name, so each enabling refreshes the labels.
		player.OnEnable();
		Assert.Equal("Ann", player.PlayerName.text);

		CarActivator.EnemyIndex = 0;
		// Enemy 0 shows "Max" with the first car and power 150, and starts on badge 1.
		var enemy = Details(false);
		Assert.Equal(new[] { "Max", "Xvenom", "150" }, new[] { enemy.PlayerName.text, enemy.CarName.text, enemy.CarPower.text });
		Assert.True(enemy.Ranks[1].activeSelf);
		// Each re-enabling moves the enemy's badge up by one, here from 1 to 2.
		enemy.gameObject.SetActive(false);
		enemy.gameObject.SetActive(true);
		Assert.Equal(new[] { false, false, true, false }, Active(enemy.Ranks));
		// At the last badge the rank stays there.
		for (var i = 0; i < 2; i++)
		{
			enemy.gameObject.SetActive(false);
			enemy.gameObject.SetActive(true);
		}
		Assert.Equal(new[] { false, false, false, true }, Active(enemy.Ranks));
	}

	[Fact]
	public void RaceCarLooks()
	{
		// Colour, kit, rim and tire are saved as 1 and spoiler as 0, under keys built from the car
		// name.
		PlayerPrefs.SetInt("Rapid_Color", 1);
		PlayerPrefs.SetInt("RapidSelectedKit", 1);
		PlayerPrefs.SetInt("RapidSelectedRim", 1);
		PlayerPrefs.SetInt("RapidSelectedTire", 1);
		PlayerPrefs.SetInt("RapidSelectedSpoiler", 0);
		var looks = Add<GetColor>();
		looks.CarName = "Rapid";
		looks.Body = new Material();
		looks.Colors = new[] { new Color(1, 0, 0), new Color(0, 1, 0) };
		looks.BodyKits = Objects(2, false);
		looks.Spoilers = Objects(2);
		var wheels = new[] { Objects(2), Objects(2), Objects(2), Objects(2), Objects(2), Objects(2), Objects(2), Objects(2) };
		(looks.FL_Rims, looks.FR_Rims, looks.BL_Rims, looks.BR_Rims) = (wheels[0], wheels[1], wheels[2], wheels[3]);
		(looks.FL_Tires, looks.FR_Tires, looks.BL_Tires, looks.BR_Tires) = (wheels[4], wheels[5], wheels[6], wheels[7]);
		looks.gameObject.SetActive(true);
		Assert.Equal(looks.Colors[1], looks.Body.GetColor("_DiffuseColor"));
		Assert.True(looks.BodyKits[1].activeSelf);
		// Each of the eight wheel arrays shows only its part at saved index 1.
		Assert.All(wheels, wheel => Assert.Equal(new[] { false, true }, Active(wheel)));
		Assert.Equal(new[] { true, false }, Active(looks.Spoilers));

		var ai = Add<GetColor>();
		// An AI car with no car name and a single colour still gets colour 0 on its body.
		ai.isAI = true;
		ai.Body = new Material();
		ai.Colors = new[] { new Color(0, 0, 1) };
		ai.gameObject.SetActive(true);
		Assert.Equal(ai.Colors[0], ai.Body.GetColor("_DiffuseColor"));
	}

	// Waypoints on the z axis, 20 apart, facing +z.
	private static Transform[] Waypoints()
	{
		// Places points at z 0, 20 and 40 under one container.
		var container = new GameObject("WayPoint Container");
		var points = Objects(3);
		for (var i = 0; i < points.Length; i++)
		{
			points[i].transform.parent = container.transform;
			points[i].transform.position = new Vector3(0, 0, 20 * i);
		}
		return points.Select(p => p.transform).ToArray();
	}

	[Fact]
	public void WrongWayAndReset()
	{
		var points = Waypoints();
		// Moving from z 1 to z 18 sets a forward path. The car then turns round at z 30, past
		// points[1] at z 20.
		var car = Add<CarResetAndWrongWay>("Car");
		car.WrongWayHUD = Inactive("WrongWay");
		car.transform.position = new Vector3(0, 0, 1);
		car.gameObject.SetActive(true);
		EngineHost.Step();
		car.transform.position = new Vector3(0, 0, 18);
		EngineHost.Step();
		car.transform.rotation = Quaternion.Euler(0, 180, 0);
		car.transform.position = new Vector3(3, 0, 30);
		EngineHost.Step();
		Assert.Same(points[1], car.wayPoint);
		Assert.True(car.WrongWayHUD.activeSelf);
		// ResetCar moves the car onto its waypoint, and a frame later the wrong-way display is
		// gone.
		car.SendMessage("ResetCar");
		Assert.Equal(points[1].position, car.transform.position);
		EngineHost.Step();
		Assert.False(car.WrongWayHUD.activeSelf);
		car.transform.position = new Vector3(3, 0, 30);
		// A reset 3.9 s after the last one is ignored, while one after 4.1 s takes effect.
		EngineHost.Run(3.9f);
		car.SendMessage("ResetCar");
		Assert.Equal(new Vector3(3, 0, 30), car.transform.position);
		EngineHost.Run(0.2f);
		car.SendMessage("ResetCar");
		Assert.Equal(points[1].position, car.transform.position);
	}

	/// <summary>
	/// Builds the path, gives the car one frame at z 1, then moves it without letting a frame pass.
	/// </summary>
	private static AiCarReset AiCar(Vector3 position)
	{
		Waypoints();
		var car = Add<AiCarReset>("AI");
		car.transform.position = new Vector3(0, 0, 1);
		car.gameObject.SetActive(true);
		EngineHost.Step();
		car.transform.position = position;
		return car;
	}

	[Fact]
	public void AiReset()
	{
		// A car facing along the path is left alone until the stuck check, between 12.9 s and 13.1
		// s, puts it on the first point at the origin.
		var car = AiCar(new Vector3(3.2f, 0, 5.2f));
		EngineHost.Run(12.9f);
		Assert.Equal(3.2f, car.transform.position.x);
		EngineHost.Run(0.2f);
		Assert.Equal(Vector3.zero, car.transform.position);

		EngineHost.Clear();
		car = AiCar(new Vector3(3, 0, 5));
		// Facing backwards is caught between 1.9 s and 2.1 s, and that reset also clears the
		// rotation.
		car.transform.rotation = Quaternion.Euler(0, 180, 0);
		EngineHost.Run(1.9f);
		Assert.Equal(3f, car.transform.position.x);
		var log = Logged(() => EngineHost.Run(0.2f));
		Assert.Equal(Vector3.zero, car.transform.position);
		Assert.Equal(Quaternion.identity, car.transform.rotation);
		// Put back once, then only by the stuck check, first at 13 s.
		log += Logged(() => EngineHost.Run(11));
		Assert.Equal(2, Regex.Matches(log, "AI_CarReset").Count);
	}

	[Fact]
	public void AiResetStuckCheckCutsAxesAndRearms()
	{
		var car = AiCar(new Vector3(3.2f, 0, 5.2f));
		EngineHost.Run(11);
		// 3.9 and 3.2 cut to the same whole number: still stuck.
		car.transform.position = new Vector3(3.9f, 0, 5.9f);
		// The run spans 11 s to 13.1 s, across the check at 13 s.
		EngineHost.Run(2.1f);
		Assert.Equal(Vector3.zero, car.transform.position);
		// A car that moved re-arms the check, which catches it 3 s later.
		EngineHost.Run(1);
		car.transform.position = new Vector3(0, 0, 3);
		// The run ends at 18.8 s with the car still at z 3; the next 0.3 s cross the later check.
		EngineHost.Run(4.7f);
		Assert.Equal(3f, car.transform.position.z);
		EngineHost.Run(0.3f);
		Assert.Equal(Vector3.zero, car.transform.position);
	}
	[Fact]
	public void Nitro()
	{
		var cam = MainCamera("BoostingEffect");
		cam.gameObject.AddComponent<BoostEffect>();
		cam.gameObject.SetActive(true);
		var car = Add<NosBoost>("Car");
		car.gameObject.AddComponent<Rigidbody>();
		car.gameObject.SetActive(true);
		var body = new GameObject("Body");
		body.tag = "PlayerCar";
		body.transform.parent = car.transform;
		var pickup = Add<CollectNos>("Nos");
		pickup.myEffect = new GameObject("Effect");
		pickup.gameObject.AddComponent<BoxCollider>();
		pickup.gameObject.SetActive(true);
		var nos = Add<NosManager>();
		nos.nosChilds = new[] { pickup.gameObject };
		nos.gameObject.SetActive(true);
		var lap = Add<LapSound>();
		lap.myLabel = Label("1 /2");
		lap.nosManager = nos;
		lap.bp = new AudioClip { name = "Beep" };
		lap.gameObject.AddComponent<AudioSource>();
		lap.gameObject.SetActive(true);

		// The tagged collider belongs to a child of the car, yet the boost reaches the car's
		// Rigidbody as speed 10 on z. The camera clip plays, and the pickup hides its effect and
		// disables its collider.
		pickup.SendMessage("OnTriggerEnter", body.AddComponent<BoxCollider>());
		Assert.Equal(10f, car.rigidbody.velocity.z, 3);
		Assert.True(cam.animation.IsPlaying("BoostingEffect"));
		Assert.False(pickup.myEffect.activeSelf);
		Assert.False(pickup.GetComponent<BoxCollider>().enabled);

		// On the last lap, "2 /2", the next frames bring every pickup back and beep once.
		lap.myLabel.text = "2 /2";
		var log = Logged(() => EngineHost.Run(0.1f));
		Assert.True(pickup.myEffect.activeSelf);
		Assert.True(pickup.GetComponent<BoxCollider>().enabled);
		Assert.Single(Regex.Matches(log, "PlayOneShot Beep"));
		// Once only: a pickup collected after the beep stays collected.
		pickup.SendMessage("OnTriggerEnter", body.GetComponent<BoxCollider>());
		EngineHost.Run(0.1f);
		Assert.False(pickup.myEffect.activeSelf);
	}

	private static WheelSkidmarks Wheel(bool isPlayer)
	{
		// The car moves at 20 on z, and the wheel's ground hit has sideways slip -10 on flat
		// ground.
		var car = new GameObject("Car");
		car.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 20);
		var wheel = Add<WheelSkidmarks>("Wheel");
		wheel.vehicle = car;
		wheel.isPlayer = isPlayer;
		wheel.gameObject.AddComponent<WheelCollider>().groundHit = new WheelHit { sidewaysSlip = -10, normal = new Vector3(0, 1, 0) };
		wheel.gameObject.AddComponent<DriftScore>().myLabel = Label();
		wheel.gameObject.SetActive(true);
		return wheel;
	}

	[Fact]
	public void Finish()
	{
		PlayerPrefs.SetInt("Credits", 100);
		PlayerPrefs.SetInt("CurrentMoney", 200);
		var cam = MainCamera();
		cam.gameObject.AddComponent<SmoothFollow>();
		var finish = cam.gameObject.AddComponent<FinishGame>();
		finish.FinishScreen = Inactive("FinishScreen");
		cam.gameObject.SetActive(true);
		var lap = Add<LapFinished>();
		lap.myLabel = Label("2 /2");
		lap.FollowCam = cam.gameObject;
		lap.gameObject.SetActive(true);
		// A lap label of "2 /2" does not yet finish the race.
		EngineHost.Run(0.1f);
		Assert.Equal(100, PlayerPrefs.GetInt("Credits"));
		lap.myLabel.text = "Finished";
		// "Finished" stops the camera follow and pays the race money once: 100 + 200 = 300. The
		// finish screen follows 2 s later without a second payment.
		EngineHost.Run(0.1f);
		Assert.False(cam.GetComponent<SmoothFollow>().enabled);
		Assert.Equal(300, PlayerPrefs.GetInt("Credits"));
		Assert.False(finish.FinishScreen.activeSelf);
		EngineHost.Run(2);
		Assert.True(finish.FinishScreen.activeSelf);
		Assert.Equal(300, PlayerPrefs.GetInt("Credits"));

		var trigger = Add<FinishTrigger>();
		trigger.gameObject.SetActive(true);
		// An untagged collider is ignored. The PlayerCar tag then adds 200 more, giving 500, and
		// destroys the trigger.
		trigger.SendMessage("OnTriggerEnter", new GameObject("Rival").AddComponent<BoxCollider>());
		Assert.Equal(300, PlayerPrefs.GetInt("Credits"));
		var body = new GameObject("Body");
		body.tag = "PlayerCar";
		trigger.SendMessage("OnTriggerEnter", body.AddComponent<BoxCollider>());
		Assert.Equal(500, PlayerPrefs.GetInt("Credits"));
		Assert.False(trigger.gameObject);
	}

	[Fact]
	public void SkidMarksAndDrift()
	{
		var marks = Add<Skidmarks>();
		marks.gameObject.SetActive(true);
		var wheel = Wheel(true);
		// Two frames at slip -10 leave two marks. The first opens a strip (lastIndex -1, intensity
		// 0.4, z 0.8), the second links back to it (lastIndex 0), and the drift count is 2.
		EngineHost.Step();
		EngineHost.Step();
		Assert.Equal(0.4f, marks.skidmarks[0].intensity, 3);
		Assert.Equal(0.8f, marks.skidmarks[0].pos.z, 3);
		Assert.Equal(-1, marks.skidmarks[0].lastIndex);
		Assert.Equal(0, marks.skidmarks[1].lastIndex);
		Assert.Equal("2", wheel.GetComponent<DriftScore>().myLabel.text);
	}

	[Fact]
	public void SkidStripEndsAndNeedsSkidmarks()
	{
		// Without a Skidmarks object in the scene, the wheel lays no marks and the drift label
		// stays empty.
		var lone = Wheel(true);
		EngineHost.Step();
		Assert.Equal("", lone.GetComponent<DriftScore>().myLabel.text);
		var marks = Add<Skidmarks>();
		marks.gameObject.SetActive(true);
		var wheel = Wheel(true);
		EngineHost.Step();
		// A slip of 4 adds no drift count, so the count stays at 1.
		wheel.GetComponent<WheelCollider>().groundHit.sidewaysSlip = 4;
		EngineHost.Step();
		Assert.Equal("1", wheel.GetComponent<DriftScore>().myLabel.text);
		// Slip 30 starts a new strip (lastIndex -1) at intensity 1, again without adding to the
		// drift count.
		wheel.GetComponent<WheelCollider>().groundHit.sidewaysSlip = 30;
		EngineHost.Step();
		Assert.Equal(-1, marks.skidmarks[1].lastIndex);
		Assert.Equal(1f, marks.skidmarks[1].intensity);
		Assert.Equal("1", wheel.GetComponent<DriftScore>().myLabel.text);
	}

	[Fact]
	public void PositionMarker()
	{
		var sensor = Add<position_sensor>();
		sensor.transform.position = new Vector3(1, 2, 3);
		sensor.gameObject.SetActive(true);
		// The marker is expected as a half-transparent red cube 0.3 on each side, raised 0.15
		// above the sensor.
		sensor.SendMessage("OnDrawGizmos");
		var (center, size, color) = Gizmos.drawn.Last();
		Assert.Equal(new[] { 1f, 2.15f, 3f }, new[] { center.x, center.y, center.z });
		Assert.Equal(new[] { 0.3f, 0.3f, 0.3f }, new[] { size.x, size.y, size.z });
		Assert.Equal(new Color(1, 0, 0, 0.5f), color);
	}
}
