/*
 * Drives the menu components through scenes built as a level load would, using PlayerPrefs as
 * shared state. A saved index or flag is written first, then components are activated to read it,
 * and messages such as OnClick are sent as the UI would send them. Time only passes through
 * EngineHost.Step and EngineHost.Run. The order of those calls against the asserts therefore
 * decides what each check covers, such as a delay that has not yet run out.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	/// <summary>
	/// Fills CarInUse with three active cars before activating, so whatever runs on activation sees
	/// the list and the saved SelectedIndex.
	/// </summary>
	private static CarSpecs Specs(string name)
	{
		var specs = Add<CarSpecs>(name);
		specs.CarInUse = Objects(3);
		specs.gameObject.SetActive(true);
		return specs;
	}

	/// <summary>
	/// Gives, for each manager, the index of its first active car, or -1 when none is active; a
	/// manager showing exactly one car yields that car's index.
	/// </summary>
	private static int[] Shown(params CarSpecs[] managers) =>
		managers.Select(m => Array.FindIndex(m.CarInUse, car => car.activeSelf)).ToArray();

	[Fact]
	public void BrowseCars()
	{
		// Written before either manager is activated, so both start on car 2 of three.
		PlayerPrefs.SetInt("SelectedIndex", 2);
		var cars = Specs("CarManager");
		var specs = Specs("SpecsManager");
		Assert.Equal(new[] { 2, 2 }, Shown(cars, specs));
		var next = Add<MsgToNextCar>();
		next.CarManager = cars.gameObject;
		next.SpecsManager = specs.gameObject;
		next.msg = "fwd";
		next.gameObject.SetActive(true);
		// Forward from the last car wraps round: 2 becomes 0, and the next click gives 1. One
		// button moves both managers together.
		next.SendMessage("OnClick");
		Assert.Equal(new[] { 0, 0 }, Shown(cars, specs));
		next.SendMessage("OnClick");
		Assert.Equal(new[] { 1, 1 }, Shown(cars, specs));
		next.msg = "Back";
		// Back from 1 gives 0, then two more clicks wrap backwards, 0 to 2 to 1.
		next.SendMessage("OnClick");
		Assert.Equal(new[] { 0, 0 }, Shown(cars, specs));
		next.SendMessage("OnClick");
		next.SendMessage("OnClick");
		Assert.Equal(new[] { 1, 1 }, Shown(cars, specs));
		// SelectIt reads the saved index again and affects only the manager it is called on.
		PlayerPrefs.SetInt("SelectedIndex", 0);
		cars.SelectIt();
		Assert.Equal(new[] { 0 }, Shown(cars));
	}

	[Fact]
	public void ShowTheSavedCar()
	{
		PlayerPrefs.SetInt("SelectedIndex", 1);
		var manager = Add<CarManager>("CarManager");
		manager.CarInUse = Objects(2);
		manager.CarSpecs = Objects(2);
		manager.gameObject.SetActive(true);
		// The four flags are the two cars followed by their two spec panels, so saved index 1
		// shows the second of each.
		Assert.Equal(new[] { false, true, false, true }, Active(manager.CarInUse.Concat(manager.CarSpecs).ToArray()));
		manager.SelectIt(0);
		Assert.Equal(new[] { true, false, true, false }, Active(manager.CarInUse.Concat(manager.CarSpecs).ToArray()));
		// Choosing a car with SelectIt leaves the saved index alone, which lets GarageBack below
		// put the saved car back.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedIndex"));
		var back = Add<GarageBack>();
		back.CarManager = manager.gameObject;
		back.myContents = new GameObject("Garage");
		back.NextContents = Objects(2, false);
		back.gameObject.SetActive(true);
		// Back from the garage restores saved car 1, shows both next panels and hides the garage
		// contents.
		back.SendMessage("OnClick");
		Assert.Equal(new[] { false, true, false, true }, Active(manager.CarInUse.Concat(manager.CarSpecs).ToArray()));
		Assert.True(back.NextContents[0].activeSelf && back.NextContents[1].activeSelf);
		Assert.False(back.myContents.activeSelf);
		var mission = Add<MissionBack>();
		mission.MapSelect = Inactive("Maps");
		mission.myContents = Objects(2);
		mission.gameObject.SetActive(true);
		mission.SendMessage("OnClick");
		Assert.True(mission.MapSelect.activeSelf);
		Assert.False(mission.myContents[0].activeSelf || mission.myContents[1].activeSelf);
	}

	[Fact]
	public void MenuCamera()
	{
		// The camera sits under a rig carrying SpinInput, which the BackFromView click below is
		// expected to disable.
		var rig = new GameObject("Rig");
		var spin = rig.AddComponent<ProFlares.SpinInput>();
		var cam = MainCamera("Garage");
		cam.transform.parent = rig.transform;
		cam.gameObject.SetActive(true);
		var play = Add<CamAnim>();
		play.Anim = "Garage";
		play.gameObject.SetActive(true);
		play.SendMessage("OnClick");
		Assert.True(cam.animation.IsPlaying("Garage"));
		Assert.Equal(1f, cam.animation["Garage"].speed);
		// Runs past the 1 s clip, so the forward run has ended before the reverse button is
		// tested.
		EngineHost.Run(1.1f);
		var reverse = Add<CamAnim>();
		reverse.Anim = "Garage";
		reverse.isReverse = true;
		reverse.gameObject.SetActive(true);
		reverse.SendMessage("OnClick");
		// A reverse button does nothing until myCondition is set to 1; it then plays the same clip
		// at speed -1.
		Assert.False(cam.animation.IsPlaying("Garage"));
		reverse.SendMessage("myCondition", 1);
		reverse.SendMessage("OnClick");
		Assert.True(cam.animation.IsPlaying("Garage"));
		Assert.Equal(-1f, cam.animation["Garage"].speed);

		var toOrbit = Add<CamToOrbit>();
		// The 1.5 s clip sets the timing: the orbit camera is still off at 1.4 s and on by 1.6 s,
		// when the button object has also turned itself off.
		toOrbit.gameObject.AddComponent<Animation>().AddClip("CamToCar", 1.5f);
		toOrbit.OrbitCam = Inactive("OrbitCam");
		toOrbit.gameObject.SetActive(true);
		toOrbit.SendMessage("MoveToCam");
		EngineHost.Run(1.4f);
		Assert.False(toOrbit.OrbitCam.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(toOrbit.OrbitCam.activeSelf);
		Assert.False(toOrbit.gameObject.activeSelf);

		var view = Add<BackFromView>();
		view.CamPos = new GameObject("Pose").transform;
		view.CamPos.position = new Vector3(1, 2, 3);
		view.CamPos.rotation = Quaternion.Euler(0, 90, 0);
		view.CamParent = rig.transform;
		view.BottomBar = Inactive("BottomBar");
		view.MusicMain = Inactive("MusicMain");
		view.Specs = Inactive("Specs");
		view.BackButton = new GameObject("Back");
		view.gameObject.SetActive(true);
		// The rig takes the CamPos position and rotation, the bars and specs come back, and the
		// back button hides.
		view.SendMessage("OnClick");
		Assert.False(spin.enabled);
		Assert.Equal(view.CamPos.position, rig.transform.position);
		Assert.Equal(view.CamPos.rotation, rig.transform.rotation);
		Assert.True(view.BottomBar.activeSelf && view.MusicMain.activeSelf && view.Specs.activeSelf);
		Assert.False(view.BackButton.activeSelf);
	}

	[Fact]
	public void UiClips()
	{
		var panel = Inactive("Panel");
		var animation = panel.AddComponent<Animation>();
		animation.AddClip("Slide", 1);
		var clip = panel.AddComponent<AnimSpeed>();
		clip.Anim = "Slide";
		clip.Speed = 2;
		// With a 0.5 s delay, the clip has not started at 0.4 s and has started by 0.6 s, at the
		// set speed 2.
		clip.myDelay = 0.5f;
		// Two passes show that every enabling starts the delay again, not only the first one.
		for (var enable = 0; enable < 2; enable++)
		{
			panel.SetActive(true);
			EngineHost.Run(0.4f);
			Assert.False(animation.IsPlaying("Slide"));
			EngineHost.Run(0.2f);
			Assert.True(animation.IsPlaying("Slide"));
			Assert.Equal(2f, animation["Slide"].speed);
			// Reversing doubles and negates the speed, 2 to -4, and starts from the clip's end.
			// The panel is still active at 0.9 s and off by 1.1 s.
			panel.SendMessage("ReverseAnim");
			Assert.Equal(-4f, animation["Slide"].speed);
			Assert.Equal(1f, animation["Slide"].normalizedTime);
			EngineHost.Run(0.9f);
			Assert.True(panel.activeSelf);
			EngineHost.Run(0.2f);
			Assert.False(panel.activeSelf);
			// Rewinds the clip so the second pass starts from the same state as the first.
			animation["Slide"].normalizedTime = 0;
		}
		var hud = Inactive("Handbrake");
		hud.AddComponent<Animation>().AddClip("HandbrakeHUD", 1);
		hud.AddComponent<HandbrakeHUD>();
		hud.SetActive(true);
		// Pressing plays the HUD clip forward from the start. Releasing plays it backward at speed
		// -2 without stopping it.
		hud.SendMessage("OnPress", true);
		Assert.Equal(1f, hud.animation["HandbrakeHUD"].speed);
		Assert.Equal(0f, hud.animation["HandbrakeHUD"].normalizedTime);
		Assert.True(hud.animation.IsPlaying("HandbrakeHUD"));
		hud.SendMessage("OnPress", false);
		Assert.Equal(-2f, hud.animation["HandbrakeHUD"].speed);
		Assert.True(hud.animation.IsPlaying("HandbrakeHUD"));
	}

	[Fact]
	public void MusicAndVolume()
	{
		// Mute and volume are saved before the manager activates, so it starts muted at half
		// volume.
		PlayerPrefs.SetInt("Mute", 1);
		PlayerPrefs.SetFloat("Vol", 0.5f);
		var music = Add<MusicManager>("Music");
		var source = music.gameObject.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = "Theme" };
		music.gameObject.SetActive(true);
		Assert.True(MusicManager.isMute && source.mute);
		Assert.Equal(0.5f, source.volume);
		var mute = Add<ClickMute>();
		mute.toggle = new GameObject("Toggle").AddComponent<UIToggle>();
		mute.musicManager = music;
		mute.gameObject.SetActive(true);
		// One frame lets the mute button read the state; while muted, the toggle is expected off.
		EngineHost.Step();
		Assert.False(mute.toggle.value);
		mute.SendMessage("OnClick");
		EngineHost.Step();
		Assert.False(source.mute);
		Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
		// Setting the static flag directly takes effect on the next frame, muting the source and
		// saving 1, so the state is read every frame and not only on click.
		MusicManager.isMute = true;
		EngineHost.Step();
		Assert.True(source.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));

		var findAndSet = Add<FindAndSet>();
		findAndSet.musicManager = music.gameObject;
		findAndSet.gameObject.SetActive(true);
		var slider = new GameObject("Slider").AddComponent<UIProgressBar>();
		// The slider's change event calls ChangeVol, which both sets the music volume and saves
		// it.
		slider.onChange.Add(findAndSet.ChangeVol);
		slider.value = 0.25f;
		Assert.Equal(0.25f, source.volume);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Vol"));
		// MuteMe silences by setting volume 0, and UnMuteMe restores the slider's 0.25. LowVolume
		// and HighVolume stop and restart playback instead.
		music.SendMessage("MuteMe");
		Assert.Equal(0f, source.volume);
		music.SendMessage("UnMuteMe");
		Assert.Equal(0.25f, source.volume);
		music.SendMessage("LowVolume");
		Assert.False(source.isPlaying);
		music.SendMessage("HighVolume");
		Assert.True(source.isPlaying);

		var other = Inactive("Sound");
		var otherSource = other.AddComponent<AudioSource>();
		// A second source with CheckMute takes the current mute state and the saved volume when it
		// activates.
		other.AddComponent<CheckMute>();
		other.SetActive(true);
		Assert.True(otherSource.mute);
		Assert.Equal(0.25f, otherSource.volume);

		// With nothing saved, a new manager writes defaults: Mute 0 as a stored key, and volume 1.
		PlayerPrefs.DeleteAll();
		Add<MusicManager>().gameObject.AddComponent<AudioSource>().gameObject.SetActive(true);
		Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
		Assert.True(PlayerPrefs.HasKey("Mute"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Vol"));
	}
	[Fact]
	public void GraphicsQuality()
	{
		Add<QualityManager>("QualityManager").gameObject.SetActive(true);
		// The saved choice "Fast" differs from this toggle's "Best", so activation clears a toggle
		// that started on.
		PlayerPrefs.SetString("Quality", "Fast");
		var quality = Add<QualitySettingsJS>();
		quality.toggle = new GameObject("Toggle").AddComponent<UIToggle>();
		quality.toggle.value = true;
		quality.MyToggleName = "Best";
		quality.MessageText = "High";
		quality.gameObject.SetActive(true);
		Assert.False(quality.toggle.value);
		// Clicking sets quality level 2, turns the toggle on and saves the toggle's name.
		quality.SendMessage("OnClick");
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.True(quality.toggle.value);
		Assert.Equal("Best", PlayerPrefs.GetString("Quality"));
	}

	/// <summary>
	/// Places the right brake pedal at x 5, so a move of the left pedal shows up as a change of x.
	/// </summary>
	private static CheckControls Controls(bool shown)
	{
		var controls = Add<CheckControls>();
		controls.LeftRight = Objects(2, shown);
		controls.BrakePedal = new GameObject("Brake");
		controls.BrakePedalRight = new GameObject("BrakeRight");
		controls.BrakePedalRight.transform.position = new Vector3(5, 0, 0);
		controls.gameObject.SetActive(true);
		return controls;
	}

	[Fact]
	public void ControlLayout()
	{
		// With no saved control scheme, the arrows keep their hidden state and the pedal stays at
		// x 0.
		var none = Controls(false);
		Assert.False(none.LeftRight[0].activeSelf);
		Assert.Equal(0f, none.BrakePedal.transform.position.x);
		PlayerPrefs.SetString("Controls", "Tilt");
		// Tilt hides the arrows even when they start shown.
		var tilt = Controls(true);
		Assert.False(tilt.LeftRight[0].activeSelf || tilt.LeftRight[1].activeSelf);
		Assert.Equal(0f, tilt.BrakePedal.transform.position.x);
		PlayerPrefs.SetString("Controls", "Buttons");
		// Buttons shows the arrows and moves the brake pedal to the right pedal's x 5.
		var buttons = Controls(false);
		Assert.True(buttons.LeftRight[0].activeSelf && buttons.LeftRight[1].activeSelf);
		Assert.Equal(5f, buttons.BrakePedal.transform.position.x);
	}

	[Fact]
	public void StartATimeTrial()
	{
		PlayerPrefs.SetInt("SelectedIndex", 1);
		var play = Add<PlayTimeTrial>();
		play.Loading = Inactive("Loading");
		play.gameObject.SetActive(true);
		// One click sets time-trial mode, gives 200 money, copies saved index 1 into PlayerIndex
		// and shows the loading screen; the level loads on the next frame.
		play.SendMessage("OnClick");
		Assert.Equal("TimeTrial", GameManager.GameType);
		Assert.True(GameManager.isTimeTrial);
		Assert.Equal(200, PlayerPrefs.GetInt("CurrentMoney"));
		Assert.Equal(1, CarActivator.PlayerIndex);
		Assert.True(play.Loading.activeSelf);
		EngineHost.Step();
		Assert.Equal("Track1", Application.loadedLevelName);
		// A destroyed Unity object converts to false, so this checks that the button's object went
		// away with the load.
		Assert.False(play.gameObject);
		var activator = Add<CarActivator>();
		activator.PlayerCars = Objects(2, false);
		activator.EnemyCars = Objects(2, false);
		activator.gameObject.SetActive(true);
		// Only the player car at PlayerIndex 1 and one enemy, at EnemyIndex, are turned on.
		Assert.Equal(new[] { false, true }, Active(activator.PlayerCars));
		Assert.Single(activator.EnemyCars, car => car.activeSelf);
		Assert.True(activator.EnemyCars[CarActivator.EnemyIndex].activeSelf);
	}

	[Fact]
	public void PlayerNameExitUrlAndDontDestroy()
	{
		var player = Add<GetName>();
		player.myLabel = Label();
		player.gameObject.SetActive(true);
		var kept = Add<DontDestroy>();
		kept.gameObject.SetActive(true);
		EngineHost.Step();
		// Without a saved name the label reads "Player". Start is called again to re-read the name
		// once one is saved.
		Assert.Equal("Player", player.myLabel.text);
		PlayerPrefs.SetString("PlayerName", "Ann");
		player.Start();
		Assert.Equal("Ann", player.myLabel.text);

		var url = Add<OpenUrl>();
		url.myURL = "https://localhost/more-games";
		url.gameObject.AddComponent<ExitGame>();
		url.gameObject.SetActive(true);
		// Both components on the object receive the one OnClick message, so a single click both
		// opens the link and quits.
		var log = Logged(() => url.SendMessage("OnClick"));
		Assert.Contains("Application.OpenURL https://localhost/more-games", log);
		Assert.Contains("Application.Quit", log);

		// Loading a level removes the plain player object but keeps the one carrying DontDestroy.
		Application.LoadLevel("Track1");
		EngineHost.Step();
		Assert.True(kept.gameObject);
		Assert.False(player.gameObject);
	}

	[Fact]
	public void PlayServices()
	{
		var menu = Inactive();
		menu.AddComponent<JSUseExample>();
		menu.AddComponent<PlayServicesPlugin>();
		menu.SetActive(true);
		// A click at (20, 100) on the example GUI is expected to lead to a connected event logged
		// on the next frame.
		EngineHost.Click(20, 100);
		Assert.Contains("Player Connected Event received", Logged(() => EngineHost.Step()));
	}
}
