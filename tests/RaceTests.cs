using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RaceTests : Scene
{
	private static Camera MainCamera(params string[] clips)
	{
		var cam = Inactive("Camera");
		cam.tag = "MainCamera";
		var animation = cam.AddComponent<Animation>();
		foreach (var clip in clips)
			animation.AddClip(clip, 1);
		return cam.AddComponent<Camera>();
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

		pickup.SendMessage("OnTriggerEnter", body.AddComponent<BoxCollider>());
		Assert.Equal(10f, car.rigidbody.velocity.z, 3);
		Assert.True(cam.animation.IsPlaying("BoostingEffect"));
		Assert.False(pickup.myEffect.activeSelf);
		Assert.False(pickup.GetComponent<BoxCollider>().enabled);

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
	public void SkidMarksAndDrift()
	{
		var marks = Add<Skidmarks>();
		marks.gameObject.SetActive(true);
		var wheel = Wheel(true);
		EngineHost.Step();
		EngineHost.Step();
		Assert.Equal(0.4f, marks.skidmarks[0].intensity, 3);
		Assert.Equal(0.8f, marks.skidmarks[0].pos.z, 3);
		Assert.Equal(-1, marks.skidmarks[0].lastIndex);
		Assert.Equal(0, marks.skidmarks[1].lastIndex);
		Assert.Equal("2", wheel.GetComponent<DriftScore>().myLabel.text);
	}
}
