using UnityEngine;
using Xunit;

public class GarageTests : Scene
{
	private CreditManager credits;

	public GarageTests()
	{
		credits = Add<CreditManager>("CreditManager");
		credits.myLabel = Label();
		credits.gameObject.SetActive(true);
	}

	/// <summary>
	/// Each menu gets a one-second BuyMenu clip so Animation.Play finds it; without AddClip, Play
	/// would only log and return false, and the speed and IsPlaying checks would fail.
	/// </summary>
	private static GameObject[] Menus()
	{
		var menus = Objects(2, false);
		foreach (var menu in menus)
			menu.AddComponent<Animation>().AddClip("BuyMenu", 1);
		return menus;
	}

	// A garage car as the scene holds it, with two of each part and a BuyCar button.
	private static CarLocked Car(string carName, int price, int index = 1)
	{
		var car = Add<CarLocked>(carName);
		car.CarName = carName;
		car.CarPrice = price;
		car.myCarIndex = index;
		car.BuyButton = Inactive("BuyButton");
		car.BuyButton.AddComponent<BuyCar>().myCar = car;
		car.PriceLabel = Label();
		car.SelectToggle = new GameObject("Toggle").AddComponent<UIToggle>();
		car.Body = new Material();
		car.Colors = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
		car.BuySound = new AudioClip { name = "Buy" };
		car.PromptSound = new AudioClip { name = "Prompt" };
		car.gameObject.AddComponent<AudioSource>();
		car.BodyKits = Objects(2);
		car.Rims = Objects(2);
		car.Tires = Objects(2);
		car.Spoilers = Objects(2);
		car.KitBuyMenu = Menus();
		car.RimsBuyMenu = Menus();
		car.TiresBuyMenu = Menus();
		car.SpoilersBuyMenu = Menus();
		// The car is activated only after every field is set, so CarLocked wakes with all of them
		// filled in; index defaults to 1.
		car.gameObject.SetActive(true);
		return car;
	}

	[Fact]
	public void CarLockStateAtStart()
	{
		// Saved before the car exists, so the check below shows that waking applies the saved
		// colour index 2 to the body.
		PlayerPrefs.SetInt("Rapid_Color", 2);
		var xvenom = Car("Xvenom", 0, 0);
		var rapid = Car("Rapid", 3000);
		Assert.Equal("Unlocked", PlayerPrefs.GetString("Xvenom"));
		Assert.False(xvenom.locked);
		Assert.Equal("Locked", PlayerPrefs.GetString("Rapid"));
		Assert.True(rapid.BuyButton.activeSelf);
		Assert.Equal("3000", rapid.PriceLabel.text);
		// Part keys are spelled "UnLocked" while the car key is "Unlocked"; the comparisons are
		// exact, so each must keep its case.
		Assert.Equal("Locked", PlayerPrefs.GetString("RapidKit0"));
		Assert.Equal("Locked", PlayerPrefs.GetString("RapidRim1"));
		Assert.Equal("Locked", PlayerPrefs.GetString("RapidSpoiler1"));
		Assert.Equal("UnLocked", PlayerPrefs.GetString("RapidRim0"));
		Assert.Equal("UnLocked", PlayerPrefs.GetString("RapidTire0"));
		Assert.Equal(rapid.Colors[2], rapid.Body.GetColor("_DiffuseColor"));
	}

	[Fact]
	public void BuyACar()
	{
		PlayerPrefs.SetInt("Credits", 5000);
		var car = Car("Rapid", 3000, 2);
		car.BuyButton.SendMessage("OnClick");
		// 5000 - 3000 leaves 2000, and the bought car's index 2 becomes both the saved selection
		// and the static index the track reads.
		Assert.Equal(2000, PlayerPrefs.GetInt("Credits"));
		Assert.Equal("Unlocked", PlayerPrefs.GetString("Rapid"));
		Assert.Equal("2000", credits.myLabel.text);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedIndex"));
		Assert.Equal(2, CarActivator.PlayerIndex);
		Assert.True(car.SelectToggle.value);
	}

	[Fact]
	public void BuyACarShortOfCreditsOrOwned()
	{
		PlayerPrefs.SetInt("Credits", 100);
		var rapid = Car("Rapid", 3000);
		Assert.Contains("PlayOneShot Prompt", Logged(() => rapid.BuyButton.SendMessage("OnClick")));
		Assert.Equal("Locked", PlayerPrefs.GetString("Rapid"));
		Assert.Equal(100, PlayerPrefs.GetInt("Credits"));
		var xvenom = Car("Xvenom", 0, 0);
		// An owned car, even at price 0, is not bought again; it only prompts, and credits stay at
		// 100.
		Assert.Contains("PlayOneShot Prompt", Logged(() => xvenom.BuyButton.SendMessage("OnClick")));
		Assert.Equal(100, PlayerPrefs.GetInt("Credits"));
	}

	[Fact]
	public void ChooseAnOwnedCar()
	{
		var car = Car("Xvenom", 0, 3);
		// The car is deactivated before the prefs are set; Awake already ran in Car, so the
		// reactivation below calls only OnEnable, and that is where the saved choices get applied.
		car.gameObject.SetActive(false);
		PlayerPrefs.SetInt("SelectedIndex", 0);
		PlayerPrefs.SetInt("Xvenom_Color", 1);
		PlayerPrefs.SetInt("XvenomSelectedKit", 1);
		PlayerPrefs.SetInt("XvenomSelectedRim", 1);
		PlayerPrefs.SetInt("XvenomSelectedTire", 1);
		PlayerPrefs.SetInt("XvenomSelectedSpoiler", 0);
		car.gameObject.SetActive(true);
		// The 0 saved just before is replaced by 3: enabling an unlocked car selects it.
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedIndex"));
		Assert.Equal(3, CarActivator.PlayerIndex);
		Assert.Equal(car.Colors[1], car.Body.GetColor("_DiffuseColor"));
		Assert.Equal(new[] { false, true }, Active(car.BodyKits));
		Assert.Equal(new[] { false, true }, Active(car.Rims));
		Assert.Equal(new[] { false, true }, Active(car.Tires));
		Assert.Equal(new[] { true, false }, Active(car.Spoilers));

		PlayerPrefs.SetInt("SelectedIndex", 0);
		// The toggle is cleared first so the check can see SelectCar set it again.
		car.SelectToggle.value = false;
		car.SendMessage("SelectCar");
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedIndex"));
		Assert.True(car.SelectToggle.value);

		var locked = Car("Rapid", 3000);
		locked.gameObject.SetActive(false);
		locked.BuyButton.SetActive(false);
		// For a locked car, enabling shows the buy button again and leaves the selection at 3.
		locked.gameObject.SetActive(true);
		Assert.True(locked.BuyButton.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedIndex"));
	}

	[Fact]
	public void Repaint()
	{
		var car = Car("Xvenom", 0, 0);
		car.SendMessage("ChangeColor");
		Assert.True(PlayerPrefs.HasKey("Xvenom_Color"));
		// The index ChangeColor saved is read back from the key, so the test holds whatever index
		// it picks.
		Assert.Equal(car.Colors[PlayerPrefs.GetInt("Xvenom_Color")], car.Body.GetColor("_DiffuseColor"));
	}

	[Fact]
	public void PreviewOrChooseAPart()
	{
		var car = Car("Xvenom", 0, 0);
		foreach (var (show, parts, menus, part) in new[] {
			("ShowOrSelectKits", car.BodyKits, car.KitBuyMenu, "Kit"), ("ShowOrSelectRims", car.Rims, car.RimsBuyMenu, "Rim"),
			("ShowOrSelectTires", car.Tires, car.TiresBuyMenu, "Tire"), ("ShowOrSelectSpoiler", car.Spoilers, car.SpoilersBuyMenu, "Spoiler") })
		{
			// With part 1 still locked, showing it previews the part and opens its buy menu but
			// saves no choice; after the unlock, the same call closes the menu and saves index 1.
			car.SendMessage(show, 1);
			Assert.Equal(new[] { false, true }, Active(parts));
			Assert.True(menus[1].activeSelf);
			Assert.False(PlayerPrefs.HasKey("XvenomSelected" + part));
			PlayerPrefs.SetString("Xvenom" + part + "1", "UnLocked");
			car.SendMessage(show, 1);
			Assert.False(menus[1].activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("XvenomSelected" + part));
		}
	}

	// The four buy buttons for part 1 of the car, each at a price of 100.
	private static (Component, string, GameObject[], string)[] BuyButtons(CarLocked car)
	{
		var kit = new GameObject("BuyKit").AddComponent<BuyKit>();
		kit.mySpecs = car;
		kit.KitIndex = 1;
		kit.KitPrice = 100;
		var rim = new GameObject("BuyRim").AddComponent<BuyRim>();
		rim.mySpecs = car;
		rim.RimIndex = 1;
		rim.RimPrice = 100;
		var tire = new GameObject("BuyTires").AddComponent<BuyTires>();
		tire.mySpecs = car;
		tire.TireIndex = 1;
		tire.TirePrice = 100;
		var spoiler = new GameObject("BuySpoiler").AddComponent<BuySpoiler>();
		spoiler.mySpecs = car;
		spoiler.SpoilerIndex = 1;
		spoiler.SpoilerPrice = 100;
		return new (Component, string, GameObject[], string)[] {
			(kit, "ShowOrSelectKits", car.KitBuyMenu, "Kit"), (rim, "ShowOrSelectRims", car.RimsBuyMenu, "Rim"),
			(tire, "ShowOrSelectTires", car.TiresBuyMenu, "Tire"), (spoiler, "ShowOrSelectSpoiler", car.SpoilersBuyMenu, "Spoiler") };
	}

	[Fact]
	public void BuyAPart()
	{
		PlayerPrefs.SetInt("Credits", 1000);
		var car = Car("Xvenom", 0, 0);
		var left = 1000;
		foreach (var (button, show, menus, part) in BuyButtons(car))
		{
			// The part is shown first so its buy menu is open; each click then costs 100, taking
			// credits through 900, 800, 700 and 600.
			car.SendMessage(show, 1);
			button.SendMessage("OnClick");
			left -= 100;
			Assert.Equal(left, PlayerPrefs.GetInt("Credits"));
			Assert.Equal(left.ToString(), credits.myLabel.text);
			Assert.Equal("UnLocked", PlayerPrefs.GetString("Xvenom" + part + "1"));
			Assert.Equal(1, PlayerPrefs.GetInt("XvenomSelected" + part));
			// With speed -1 the stub's Play runs for normalizedTime times 1 s, so IsPlaying being
			// true also means the buy code set normalizedTime above 0 before playing the menu
			// backwards.
			Assert.Equal(-1f, menus[1].animation["BuyMenu"].speed);
			Assert.True(menus[1].animation.IsPlaying("BuyMenu"));
		}
	}

	[Fact]
	public void BuyAPartShortOfCredits()
	{
		// 99 is one short of every price of 100, so no part may be bought or selected and no menu
		// animation may start.
		PlayerPrefs.SetInt("Credits", 99);
		var car = Car("Xvenom", 0, 0);
		foreach (var (button, show, menus, part) in BuyButtons(car))
		{
			car.SendMessage(show, 1);
			button.SendMessage("OnClick");
			Assert.Equal(99, PlayerPrefs.GetInt("Credits"));
			Assert.Equal("Locked", PlayerPrefs.GetString("Xvenom" + part + "1"));
			Assert.False(PlayerPrefs.HasKey("XvenomSelected" + part));
			Assert.False(menus[1].animation.IsPlaying("BuyMenu"));
		}
	}

	[Fact]
	public void LeaveTheModsScreen()
	{
		var car = Car("Xvenom", 0, 0);
		// Kit 1 and rim 1 are previewed first, so leaving must undo both.
		car.SendMessage("ShowOrSelectKits", 1);
		car.SendMessage("ShowOrSelectRims", 1);
		var back = Add<ModsBack>();
		back.CarSpecs = new[] { car.gameObject };
		back.myMain = new GameObject("Mods");
		back.NextMain = Inactive("Next");
		back.gameObject.SetActive(true);
		back.SendMessage("OnClick");
		Assert.False(car.BodyKits[1].activeSelf);
		Assert.False(car.KitBuyMenu[1].activeSelf);
		// Leaving puts the rims back to part 0 rather than just hiding part 1.
		Assert.Equal(new[] { true, false }, Active(car.Rims));
		Assert.False(car.RimsBuyMenu[1].activeSelf);
		Assert.True(back.NextMain.activeSelf);
		Assert.False(back.myMain.activeSelf);
	}
}
