// Plays the engine's part: builds the garage and the track from code as their scenes would hold
// them, and sends the clicks, frames and label change that the engine and NGUI would.
using System;
using UnityEngine;

/// <summary>
/// Main replays one round and returns 0 only when it ends as expected, so the exit code reports the
/// result.
/// </summary>
public static class Program
{
	// A scene's root is built inactive and activated once all below it is filled in.
	private static GameObject Root(string name)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Activity is set before parenting, so what counts afterwards is the parent: under Root's
	/// inactive object, components added later wait for Awake until the root is activated.
	/// </summary>
	private static GameObject Child(string name, Transform parent, bool active = true)
	{
		var g = new GameObject(name);
		g.SetActive(active);
		g.transform.parent = parent;
		return g;
	}

	private static UILabel Label(string name, Transform parent) => Child(name, parent).AddComponent<UILabel>();

	/// <summary>
	/// Fields are set after AddComponent; that works because the garage root is still inactive, so
	/// CarLocked wakes at garage.SetActive(true) with them filled in.
	/// </summary>
	private static CarLocked Car(string carName, int index, int price, Transform garage)
	{
		var car = Child(carName, garage).AddComponent<CarLocked>();
		car.CarName = carName;
		car.myCarIndex = index;
		car.CarPrice = price;
		car.gameObject.AddComponent<AudioSource>();
		car.BuySound = new AudioClip { name = "BuySound" };
		car.PromptSound = new AudioClip { name = "PromptSound" };
		car.Body = new Material();
		car.Colors = new[] { new Color(1, 0, 0) };
		car.Rims = new[] { Child("Rim0", car.transform) };
		car.Tires = new[] { Child("Tire0", car.transform) };
		car.BuyButton = Child("BuyButton", car.transform, false);
		car.PriceLabel = Label("Price", car.transform);
		car.SelectToggle = Child("Select", car.transform).AddComponent<UIToggle>();
		car.BuyButton.AddComponent<BuyCar>().myCar = car;
		return car;
	}

	// The garage scene: returns the second car, whose BuyCar button is clicked.
	private static CarLocked Garage(out UILabel credits, out PlayTimeTrial play)
	{
		var garage = Root("Garage");
		var manager = Child("CreditManager", garage.transform).AddComponent<CreditManager>();
		credits = manager.myLabel = Label("Credits", manager.transform);
		// As the tests show for price 0, Xvenom starts owned; Rapid at 150 starts locked.
		Car("Xvenom", 0, 0, garage.transform);
		var rapid = Car("Rapid", 1, 150, garage.transform);
		play = Child("PlayTimeTrial", garage.transform).AddComponent<PlayTimeTrial>();
		play.Loading = Child("Loading", garage.transform, false);
		garage.SetActive(true);
		// Runs the pending Start calls, where CreditManager writes the saved credits into its
		// label.
		EngineHost.Step();
		return rapid;
	}

	private static void Print(string step, UILabel credits)
	{
		Console.WriteLine($"{step}: Credits {PlayerPrefs.GetInt("Credits")}, Xvenom {PlayerPrefs.GetString("Xvenom")}, " +
			$"Rapid {PlayerPrefs.GetString("Rapid")}, credit label {credits?.text ?? "-"}, level {Application.loadedLevelName ?? "-"}");
	}

	public static int Main()
	{
		var rapid = Garage(out var credits, out var play);
		Print("0. Garage", credits);
		// PlayerPrefs start empty here, so Credits reads 0 and the purchase at 150 is refused.
		rapid.BuyButton.SendMessage("OnClick");
		Print("1. Buy Rapid with no credits", credits);

		play.SendMessage("OnClick");
		// Step first completes any pending Application.LoadLevel, which destroys every root not
		// marked kept, the garage and its label included; hence Print gets null.
		EngineHost.Step();
		Print("2. Play a time trial", null);
		var track = Root("Track");
		var activator = Child("CarActivator", track.transform).AddComponent<CarActivator>();
		// Both lists start inactive; CarActivator's Awake, run at track.SetActive(true), shows the
		// one at the static PlayerIndex and a random enemy.
		activator.PlayerCars = new[] { Child("Xvenom", track.transform, false), Child("Rapid", track.transform, false) };
		activator.EnemyCars = new[] { Child("Enemy Xvenom", track.transform, false), Child("Enemy Rapid", track.transform, false) };
		var cam = Child("FollowCam", track.transform);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollow>();
		var finish = cam.AddComponent<FinishGame>();
		finish.FinishScreen = Child("FinishScreen", track.transform, false);
		var lap = Child("LapLabel", track.transform).AddComponent<LapFinished>();
		lap.myLabel = lap.gameObject.AddComponent<UILabel>();
		lap.myLabel.text = "1 /2";
		lap.FollowCam = cam;
		track.SetActive(true);
		// One second is 50 steps of 0.02 s; the first step also runs every Start.
		EngineHost.Run(1);
		Console.WriteLine($"   On the track: {activator.PlayerCars[CarActivator.PlayerIndex].name} against {activator.EnemyCars[CarActivator.EnemyIndex].name}");
		lap.myLabel.text = "Finished";
		var frames = 0;
		// FinishGame waits myDelay, 2 s or about 100 steps, before showing the screen; frames
		// counts the steps taken, and the 1000 cap ends the loop if it never shows.
		while (!finish.FinishScreen.activeSelf && frames++ < 1000)
			EngineHost.Step();
		Print($"   Finished after {frames} frames, follow camera on: {cam.GetComponent<SmoothFollow>().enabled}", null);

		Application.LoadLevel("Garage");
		EngineHost.Step();
		rapid = Garage(out credits, out play);
		rapid.BuyButton.SendMessage("OnClick");
		Print("3. Buy Rapid with the reward", credits);
		// Passing needs 50 credits left after paying 150, so 200 before the purchase; starting
		// from 0, that is what the race must have added.
		return PlayerPrefs.GetString("Rapid") == "Unlocked" && credits.text == "50" ? 0 : 1;
	}
}
