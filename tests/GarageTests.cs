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

	// A garage car as the scene holds it; its BuyCar button is returned.
	private BuyCar Car(string carName, int price, int index = 1)
	{
		var car = Add<CarLocked>(carName);
		car.CarName = carName;
		car.CarPrice = price;
		car.myCarIndex = index;
		car.BuyButton = new GameObject("BuyButton");
		car.PriceLabel = Label();
		car.SelectToggle = new GameObject("Toggle").AddComponent<UIToggle>();
		car.Body = new Material();
		car.BuySound = new AudioClip { name = "Buy" };
		car.PromptSound = new AudioClip { name = "Prompt" };
		car.gameObject.AddComponent<AudioSource>();
		var buy = car.BuyButton.AddComponent<BuyCar>();
		buy.myCar = car;
		car.gameObject.SetActive(true);
		return buy;
	}

	[Fact]
	public void BuyCar()
	{
		PlayerPrefs.SetInt("Credits", 5000);
		var buy = Car("Rapid", 3000, 2);
		buy.SendMessage("OnClick");
		Assert.Equal(2000, PlayerPrefs.GetInt("Credits"));
		Assert.Equal("Unlocked", PlayerPrefs.GetString("Rapid"));
		Assert.Equal("2000", credits.myLabel.text);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedIndex"));
		Assert.Equal(2, CarActivator.PlayerIndex);
		Assert.True(buy.myCar.SelectToggle.value);
	}
}
