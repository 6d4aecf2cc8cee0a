/*
 * Keeps one car's ownership, paint and fitted parts in PlayerPrefs under keys prefixed by CarName,
 * and mirrors them onto the scene objects. Awake runs before OnEnable and sets the lock state,
 * then seeds a Locked entry for every kit, rim, tire and spoiler slot that lacks one. OnEnable and
 * EvaluateMods read the saved selections back and show the matching part objects. The ShowOrSelect
 * methods preview a part and either open its buy menu or save it as selected. The Buy methods
 * spend the shared Credits integer, mark the part owned, play its buy menu backwards and save the
 * selection.
 */
using UnityEngine;
using System;
[System.Serializable]
public class CarLocked : MonoBehaviour
{
	/// <summary>
	/// Prefix of every PlayerPrefs key this car uses, such as "Xvenom_Color" or "XvenomRim2"; the
	/// name "Xvenom" is forced to Unlocked in Awake.
	/// </summary>
	public string CarName = "Xvenom";
	public int CarPrice;
	/// <summary>
	/// Runtime copy of the stored lock state; BuyOrSelect charges only while it is true, and
	/// OnEnable chooses between the buy button and applying the saved parts on it.
	/// </summary>
	public bool locked;
	public bool show;
	/// <summary>
	/// Cached copy of the Credits pref; each purchase rereads it first, so credits spent elsewhere
	/// in the meantime are taken into account.
	/// </summary>
	public int TotalCredits;
	/// <summary>
	/// Looked up by object name in Awake; UpdateCredits is called on its CreditManager component
	/// after each successful purchase.
	/// </summary>
	public GameObject creditManager;
	public GameObject BuyButton;
	public UILabel PriceLabel;
	/// <summary>
	/// Written to SelectedIndex and CarActivator.PlayerIndex whenever this car is bought, selected
	/// or enabled while unlocked.
	/// </summary>
	public int myCarIndex;
	/// <summary>
	/// Material whose _DiffuseColor is set from Colors; ColorIndex is the saved index into Colors.
	/// </summary>
	public Material Body;
	public Color[] Colors;
	public int ColorIndex;
	public AudioClip PromptSound;
	public AudioClip BuySound;
	public UIToggle SelectToggle;
	/// <summary>
	/// Each part kind pairs an array of part objects with a buy-menu array at the same indexes,
	/// plus the index last previewed.
	/// </summary>
	public GameObject[] BodyKits;
	public GameObject[] KitBuyMenu;
	public int kitindex;
	public GameObject[] Rims;
	public GameObject[] RimsBuyMenu;
	public int rimindex;
	public GameObject[] Tires;
	public GameObject[] TiresBuyMenu;
	public int tireindex;
	public GameObject[] Spoilers;
	public GameObject[] SpoilersBuyMenu;
	public int spoilerindex;
	public CarLocked()
	{
		CarName = "Xvenom";
	}

	/// <summary>
	/// The Xvenom car is written Unlocked on every launch, so it always takes the Unlocked branch
	/// below.
	/// </summary>
	public virtual void Awake()
	{
		creditManager = GameObject.Find("CreditManager");
		TotalCredits = PlayerPrefs.GetInt("Credits");
		if ((CarName == "Xvenom"))
		{
			PlayerPrefs.SetString(CarName, "Unlocked");
		}
		// A missing or empty entry means the car has never been seen; it is stored as Locked and
		// handled exactly like the Locked branch, showing the buy button and price.
		if (string.IsNullOrEmpty(PlayerPrefs.GetString(CarName)))
		{
			PlayerPrefs.SetString(CarName, "Locked");
			locked = true;
			show = true;
			BuyButton.SetActive(true);
			PriceLabel.text = CarPrice.ToString();
		}
		else
		{
			if ((PlayerPrefs.GetString(CarName) == "Locked"))
			{
				locked = true;
				show = true;
				BuyButton.SetActive(true);
				PriceLabel.text = CarPrice.ToString();
			}
			else
			{
				// A value other than Locked or Unlocked leaves locked and show at their serialized
				// values.
				if ((PlayerPrefs.GetString(CarName) == "Unlocked"))
				{
					locked = false;
					show = false;
				}
			}
		}
		// Restores the saved paint; the stored int must be a valid index into Colors.
		if (PlayerPrefs.HasKey(CarName + "_Color"))
		{
			ColorIndex = PlayerPrefs.GetInt(CarName + "_Color");
			Body.SetColor("_DiffuseColor", Colors[ColorIndex]);
		}
		// Only slots with no entry are seeded as Locked; existing entries, including bought ones,
		// are kept.
		int kit = 0;
		while (kit < BodyKits.Length)
		{
			if (!PlayerPrefs.HasKey(CarName + "Kit" + kit.ToString()))
			{
				PlayerPrefs.SetString(CarName + "Kit" + kit.ToString(), "Locked");
			}
			kit = (kit + 1);
		}
		int rim = 0;
		while (rim < Rims.Length)
		{
			if (!PlayerPrefs.HasKey(CarName + "Rim" + rim.ToString()))
			{
				PlayerPrefs.SetString(CarName + "Rim" + rim.ToString(), "Locked");
			}
			rim = (rim + 1);
		}
		// Rim 0 and tire 0 are rewritten as owned on every launch. The ShowOrSelect methods only
		// compare against "Locked", so "UnLocked" counts as owned and these defaults never open a
		// buy menu.
		PlayerPrefs.SetString(CarName + "Rim0", "UnLocked");
		int tire = 0;
		while (tire < Tires.Length)
		{
			if (!PlayerPrefs.HasKey(CarName + "Tire" + tire.ToString()))
			{
				PlayerPrefs.SetString(CarName + "Tire" + tire.ToString(), "Locked");
			}
			tire = (tire + 1);
		}
		PlayerPrefs.SetString(CarName + "Tire0", "UnLocked");
		int spoiler = 0;
		while (spoiler < Spoilers.Length)
		{
			if (!PlayerPrefs.HasKey(CarName + "Spoiler" + spoiler.ToString()))
			{
				PlayerPrefs.SetString(CarName + "Spoiler" + spoiler.ToString(), "Locked");
			}
			spoiler = (spoiler + 1);
		}
	}

	/// <summary>
	/// Charges CarPrice only when the car is still locked and the stored credits cover it;
	/// otherwise it just plays PromptSound. For example, 5000 credits with a price of 3000 leaves
	/// 2000 in Credits.
	/// </summary>
	public virtual void BuyOrSelect()
	{
		TotalCredits = PlayerPrefs.GetInt("Credits");
		if (((TotalCredits >= CarPrice) && locked))
		{
			PlayerPrefs.SetString(CarName, "Unlocked");
			int remaining = (TotalCredits - CarPrice);
			PlayerPrefs.SetInt("Credits", remaining);
			locked = false;
			creditManager.GetComponent<CreditManager>().UpdateCredits();
			show = false;
			BuyButton.SetActive(false);
			audio.PlayOneShot(BuySound);
			// After paying, the car also becomes the selected one, exactly as in SelectCar.
			PlayerPrefs.SetInt("SelectedIndex", myCarIndex);
			CarActivator.PlayerIndex = myCarIndex;
			if (PlayerPrefs.HasKey(CarName + "_Color"))
			{
				ColorIndex = PlayerPrefs.GetInt(CarName + "_Color");
				Body.SetColor("_DiffuseColor", Colors[ColorIndex]);
			}
			SelectToggle.value = true;
		}
		else
		{
			audio.PlayOneShot(PromptSound);
		}
	}

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so four colors give an index from 0
	/// to 3. The index is saved so that Awake, SelectCar, BuyOrSelect and OnEnable restore the same
	/// paint.
	/// </summary>
	public virtual void ChangeColor()
	{
		int randomColor = UnityEngine.Random.Range(0, Colors.Length);
		Body.SetColor("_DiffuseColor", Colors[randomColor]);
		PlayerPrefs.SetInt(CarName + "_Color", randomColor);
	}

	/// <summary>
	/// Records this car as the selected one and reapplies its saved paint; locked is not consulted
	/// here.
	/// </summary>
	public virtual void SelectCar()
	{
		PlayerPrefs.SetInt("SelectedIndex", myCarIndex);
		CarActivator.PlayerIndex = myCarIndex;
		if (PlayerPrefs.HasKey(CarName + "_Color"))
		{
			ColorIndex = PlayerPrefs.GetInt(CarName + "_Color");
			Body.SetColor("_DiffuseColor", Colors[ColorIndex]);
		}
		SelectToggle.value = true;
	}

	/// <summary>
	/// Runs on each enable. A locked car only shows its buy button and price. An unlocked car
	/// becomes the selected car, has its paint restored, and gets its saved kit, rim, tire and
	/// spoiler switched on.
	/// </summary>
	public virtual void OnEnable()
	{
		if (locked)
		{
			BuyButton.SetActive(true);
			PriceLabel.text = CarPrice.ToString();
		}
		else
		{
			PlayerPrefs.SetInt("SelectedIndex", myCarIndex);
			CarActivator.PlayerIndex = myCarIndex;
			SelectToggle.value = true;
			if (PlayerPrefs.HasKey(CarName + "_Color"))
			{
				ColorIndex = PlayerPrefs.GetInt(CarName + "_Color");
				Body.SetColor("_DiffuseColor", Colors[ColorIndex]);
			}
			int kit = 0;
			while (kit < BodyKits.Length)
			{
				if (!PlayerPrefs.HasKey(CarName + "Kit" + kit.ToString()))
				{
					PlayerPrefs.SetString(CarName + "Kit" + kit.ToString(), "Locked");
				}
				kit = (kit + 1);
			}
			// A saved kit shows only that kit; with no saved kit every kit stays hidden, so there
			// is no default kit.
			if (PlayerPrefs.HasKey(CarName + "SelectedKit"))
			{
				int selectedKit = PlayerPrefs.GetInt(CarName + "SelectedKit");
				int hideKit = 0;
				while (hideKit < BodyKits.Length)
				{
					BodyKits[hideKit].SetActive(false);
					hideKit = (hideKit + 1);
				}
				BodyKits[selectedKit].SetActive(true);
			}
			else
			{
				int hideKit = 0;
				while (hideKit < BodyKits.Length)
				{
					BodyKits[hideKit].SetActive(false);
					hideKit = (hideKit + 1);
				}
			}
			int rim = 0;
			while (rim < Rims.Length)
			{
				if (!PlayerPrefs.HasKey(CarName + "Rim" + rim.ToString()))
				{
					PlayerPrefs.SetString(CarName + "Rim" + rim.ToString(), "Locked");
				}
				rim = (rim + 1);
			}
			// With no saved rim, rim 0 is switched on but the other rims keep their current active
			// state; EvaluateMods hides them first.
			if (PlayerPrefs.HasKey(CarName + "SelectedRim"))
			{
				int selectedRim = PlayerPrefs.GetInt(CarName + "SelectedRim");
				int hideRim = 0;
				while (hideRim < Rims.Length)
				{
					Rims[hideRim].SetActive(false);
					hideRim = (hideRim + 1);
				}
				Rims[selectedRim].SetActive(true);
			}
			else
			{
				Rims[0].SetActive(true);
			}
			int tire = 0;
			while (tire < Tires.Length)
			{
				if (!PlayerPrefs.HasKey(CarName + "Tire" + tire.ToString()))
				{
					PlayerPrefs.SetString(CarName + "Tire" + tire.ToString(), "Locked");
				}
				tire = (tire + 1);
			}
			if (PlayerPrefs.HasKey(CarName + "SelectedTire"))
			{
				int selectedTire = PlayerPrefs.GetInt(CarName + "SelectedTire");
				int hideTire = 0;
				while (hideTire < Tires.Length)
				{
					Tires[hideTire].SetActive(false);
					hideTire = (hideTire + 1);
				}
				Tires[selectedTire].SetActive(true);
			}
			else
			{
				Tires[0].SetActive(true);
			}
			int spoiler = 0;
			while (spoiler < Spoilers.Length)
			{
				if (!PlayerPrefs.HasKey(CarName + "Spoiler" + spoiler.ToString()))
				{
					PlayerPrefs.SetString(CarName + "Spoiler" + spoiler.ToString(), "Locked");
				}
				spoiler = (spoiler + 1);
			}
			// Spoilers follow the kit rule: with no saved choice, none is shown.
			if (PlayerPrefs.HasKey(CarName + "SelectedSpoiler"))
			{
				int selectedSpoiler = PlayerPrefs.GetInt(CarName + "SelectedSpoiler");
				int hideSpoiler = 0;
				while (hideSpoiler < Spoilers.Length)
				{
					Spoilers[hideSpoiler].SetActive(false);
					hideSpoiler = (hideSpoiler + 1);
				}
				Spoilers[selectedSpoiler].SetActive(true);
			}
			else
			{
				int hideSpoiler = 0;
				while (hideSpoiler < Spoilers.Length)
				{
					Spoilers[hideSpoiler].SetActive(false);
					hideSpoiler = (hideSpoiler + 1);
				}
			}
		}
	}

	/// <summary>
	/// Previews kit ind by hiding every kit and kit buy menu, then showing kit ind. If the stored
	/// state is Locked, its buy menu opens; any other stored value saves it as SelectedKit. A slot
	/// with no entry is only recorded as Locked, and no menu opens on that call. ind must be in
	/// range for both BodyKits and KitBuyMenu.
	/// </summary>
	public virtual void ShowOrSelectKits(int ind)
	{
		kitindex = ind;
		int kit = 0;
		while (kit < BodyKits.Length)
		{
			BodyKits[kit].SetActive(false);
			kit = (kit + 1);
		}
		int menu = 0;
		while (menu < KitBuyMenu.Length)
		{
			KitBuyMenu[menu].SetActive(false);
			menu = (menu + 1);
		}
		BodyKits[ind].SetActive(true);
		if (PlayerPrefs.HasKey(CarName + "Kit" + ind.ToString()))
		{
			if (PlayerPrefs.GetString(CarName + "Kit" + ind.ToString()) == "Locked")
			{
				KitBuyMenu[ind].SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt(CarName + "SelectedKit", kitindex);
			}
		}
		else
		{
			PlayerPrefs.SetString(CarName + "Kit" + ind.ToString(), "Locked");
		}
	}

	/// <summary>
	/// Spends kitPrice when the stored credits cover it and does nothing otherwise. For example,
	/// 1200 credits with a price of 500 stores 700.
	/// </summary>
	public virtual void BuyBodyKit(int kitIndex, int kitPrice)
	{
		TotalCredits = PlayerPrefs.GetInt("Credits");
		if ((TotalCredits >= kitPrice))
		{
			PlayerPrefs.SetString(CarName + "Kit" + kitIndex.ToString(), "UnLocked");
			int remaining = (TotalCredits - kitPrice);
			PlayerPrefs.SetInt("Credits", remaining);
			audio.PlayOneShot(BuySound);
			creditManager.GetComponent<CreditManager>().UpdateCredits();
			show = false;
			// A normalizedTime of 1 with a speed of -1 makes Play run the BuyMenu clip backwards
			// from its last frame.
			KitBuyMenu[kitIndex].animation["BuyMenu"].normalizedTime = 1f;
			KitBuyMenu[kitIndex].animation["BuyMenu"].speed = -1f;
			KitBuyMenu[kitIndex].animation.Play("BuyMenu");
			// Saving the bought kit as the selection makes OnEnable and EvaluateMods show it next
			// time.
			PlayerPrefs.SetInt(CarName + "SelectedKit", kitIndex);
		}
	}

	/// <summary>
	/// Same flow as ShowOrSelectKits, using the Rim keys, RimsBuyMenu and SelectedRim.
	/// </summary>
	public virtual void ShowOrSelectRims(int ind)
	{
		rimindex = ind;
		int rim = 0;
		while (rim < Rims.Length)
		{
			Rims[rim].SetActive(false);
			rim = (rim + 1);
		}
		int menu = 0;
		while (menu < RimsBuyMenu.Length)
		{
			RimsBuyMenu[menu].SetActive(false);
			menu = (menu + 1);
		}
		Rims[ind].SetActive(true);
		if (PlayerPrefs.HasKey(CarName + "Rim" + ind.ToString()))
		{
			if (PlayerPrefs.GetString(CarName + "Rim" + ind.ToString()) == "Locked")
			{
				RimsBuyMenu[ind].SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt(CarName + "SelectedRim", rimindex);
			}
		}
		else
		{
			PlayerPrefs.SetString(CarName + "Rim" + ind.ToString(), "Locked");
		}
	}

	/// <summary>
	/// Same as BuyBodyKit for rims, except that SelectedRim is written before the credits are
	/// deducted.
	/// </summary>
	public virtual void BuyRim(int rimIndex, int rimPrice)
	{
		TotalCredits = PlayerPrefs.GetInt("Credits");
		if ((TotalCredits >= rimPrice))
		{
			PlayerPrefs.SetString(CarName + "Rim" + rimIndex.ToString(), "UnLocked");
			PlayerPrefs.SetInt(CarName + "SelectedRim", rimIndex);
			int remaining = (TotalCredits - rimPrice);
			PlayerPrefs.SetInt("Credits", remaining);
			audio.PlayOneShot(BuySound);
			creditManager.GetComponent<CreditManager>().UpdateCredits();
			show = false;
			RimsBuyMenu[rimIndex].animation["BuyMenu"].normalizedTime = 1f;
			RimsBuyMenu[rimIndex].animation["BuyMenu"].speed = -1f;
			RimsBuyMenu[rimIndex].animation.Play("BuyMenu");
		}
	}

	/// <summary>
	/// Same flow as ShowOrSelectKits, using the Tire keys, TiresBuyMenu and SelectedTire.
	/// </summary>
	public virtual void ShowOrSelectTires(int ind)
	{
		tireindex = ind;
		int tire = 0;
		while (tire < Tires.Length)
		{
			Tires[tire].SetActive(false);
			tire = (tire + 1);
		}
		int menu = 0;
		while (menu < TiresBuyMenu.Length)
		{
			TiresBuyMenu[menu].SetActive(false);
			menu = (menu + 1);
		}
		Tires[ind].SetActive(true);
		if (PlayerPrefs.HasKey(CarName + "Tire" + ind.ToString()))
		{
			if (PlayerPrefs.GetString(CarName + "Tire" + ind.ToString()) == "Locked")
			{
				TiresBuyMenu[ind].SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt(CarName + "SelectedTire", tireindex);
			}
		}
		else
		{
			PlayerPrefs.SetString(CarName + "Tire" + ind.ToString(), "Locked");
		}
	}

	/// <summary>
	/// Same as BuyBodyKit for tires, except that the buy sound plays last, after the menu animation
	/// has started.
	/// </summary>
	public virtual void BuyTires(int tireIndex, int tirePrice)
	{
		TotalCredits = PlayerPrefs.GetInt("Credits");
		if ((TotalCredits >= tirePrice))
		{
			PlayerPrefs.SetString(CarName + "Tire" + tireIndex.ToString(), "UnLocked");
			int remaining = (TotalCredits - tirePrice);
			PlayerPrefs.SetInt("Credits", remaining);
			creditManager.GetComponent<CreditManager>().UpdateCredits();
			show = false;
			TiresBuyMenu[tireIndex].animation["BuyMenu"].normalizedTime = 1f;
			TiresBuyMenu[tireIndex].animation["BuyMenu"].speed = -1f;
			TiresBuyMenu[tireIndex].animation.Play("BuyMenu");
			PlayerPrefs.SetInt(CarName + "SelectedTire", tireIndex);
			audio.PlayOneShot(BuySound);
		}
	}

	/// <summary>
	/// Same flow as ShowOrSelectKits, using the Spoiler keys, SpoilersBuyMenu and SelectedSpoiler.
	/// </summary>
	public virtual void ShowOrSelectSpoiler(int ind)
	{
		spoilerindex = ind;
		int spoiler = 0;
		while (spoiler < Spoilers.Length)
		{
			Spoilers[spoiler].SetActive(false);
			spoiler = (spoiler + 1);
		}
		int menu = 0;
		while (menu < SpoilersBuyMenu.Length)
		{
			SpoilersBuyMenu[menu].SetActive(false);
			menu = (menu + 1);
		}
		Spoilers[ind].SetActive(true);
		if (PlayerPrefs.HasKey(CarName + "Spoiler" + ind.ToString()))
		{
			if (PlayerPrefs.GetString(CarName + "Spoiler" + ind.ToString()) == "Locked")
			{
				SpoilersBuyMenu[ind].SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt(CarName + "SelectedSpoiler", spoilerindex);
			}
		}
		else
		{
			PlayerPrefs.SetString(CarName + "Spoiler" + ind.ToString(), "Locked");
		}
	}

	/// <summary>
	/// Same as BuyBodyKit for spoilers, with the bought spoiler saved as SelectedSpoiler.
	/// </summary>
	public virtual void BuySpoiler(int spoilerIndex, int spoilerPrice)
	{
		TotalCredits = PlayerPrefs.GetInt("Credits");
		if ((TotalCredits >= spoilerPrice))
		{
			PlayerPrefs.SetString(CarName + "Spoiler" + spoilerIndex.ToString(), "UnLocked");
			int remaining = (TotalCredits - spoilerPrice);
			PlayerPrefs.SetInt("Credits", remaining);
			audio.PlayOneShot(BuySound);
			creditManager.GetComponent<CreditManager>().UpdateCredits();
			show = false;
			SpoilersBuyMenu[spoilerIndex].animation["BuyMenu"].normalizedTime = 1f;
			SpoilersBuyMenu[spoilerIndex].animation["BuyMenu"].speed = -1f;
			SpoilersBuyMenu[spoilerIndex].animation.Play("BuyMenu");
			PlayerPrefs.SetInt(CarName + "SelectedSpoiler", spoilerIndex);
		}
	}

	/// <summary>
	/// Reapplies all four saved selections whatever the lock state, then closes every buy menu.
	/// Kits and spoilers with no saved choice are all hidden, while rims and tires fall back to
	/// index 0. Saved indexes must be in range for their arrays.
	/// </summary>
	public virtual void EvaluateMods()
	{
		if (PlayerPrefs.HasKey(CarName + "SelectedKit"))
		{
			int selectedKit = PlayerPrefs.GetInt(CarName + "SelectedKit");
			int kit = 0;
			while (kit < BodyKits.Length)
			{
				BodyKits[kit].SetActive(false);
				kit = (kit + 1);
			}
			BodyKits[selectedKit].SetActive(true);
		}
		else
		{
			int kit = 0;
			while (kit < BodyKits.Length)
			{
				BodyKits[kit].SetActive(false);
				kit = (kit + 1);
			}
		}
		int kitMenu = 0;
		while (kitMenu < KitBuyMenu.Length)
		{
			KitBuyMenu[kitMenu].SetActive(false);
			kitMenu = (kitMenu + 1);
		}
		if (PlayerPrefs.HasKey(CarName + "SelectedRim"))
		{
			int selectedRim = PlayerPrefs.GetInt(CarName + "SelectedRim");
			int rim = 0;
			while (rim < Rims.Length)
			{
				Rims[rim].SetActive(false);
				rim = (rim + 1);
			}
			Rims[selectedRim].SetActive(true);
		}
		else
		{
			int rim = 0;
			while (rim < Rims.Length)
			{
				Rims[rim].SetActive(false);
				rim = (rim + 1);
			}
			Rims[0].SetActive(true);
		}
		int rimMenu = 0;
		while (rimMenu < RimsBuyMenu.Length)
		{
			RimsBuyMenu[rimMenu].SetActive(false);
			rimMenu = (rimMenu + 1);
		}
		if (PlayerPrefs.HasKey(CarName + "SelectedTire"))
		{
			int selectedTire = PlayerPrefs.GetInt(CarName + "SelectedTire");
			int tire = 0;
			while (tire < Tires.Length)
			{
				Tires[tire].SetActive(false);
				tire = (tire + 1);
			}
			Tires[selectedTire].SetActive(true);
		}
		else
		{
			int tire = 0;
			while (tire < Tires.Length)
			{
				Tires[tire].SetActive(false);
				tire = (tire + 1);
			}
			Tires[0].SetActive(true);
		}
		int tireMenu = 0;
		while (tireMenu < TiresBuyMenu.Length)
		{
			TiresBuyMenu[tireMenu].SetActive(false);
			tireMenu = (tireMenu + 1);
		}
		if (PlayerPrefs.HasKey(CarName + "SelectedSpoiler"))
		{
			int selectedSpoiler = PlayerPrefs.GetInt(CarName + "SelectedSpoiler");
			int spoiler = 0;
			while (spoiler < Spoilers.Length)
			{
				Spoilers[spoiler].SetActive(false);
				spoiler = (spoiler + 1);
			}
			Spoilers[selectedSpoiler].SetActive(true);
		}
		else
		{
			int spoiler = 0;
			while (spoiler < Spoilers.Length)
			{
				Spoilers[spoiler].SetActive(false);
				spoiler = (spoiler + 1);
			}
		}
		int spoilerMenu = 0;
		while (spoilerMenu < SpoilersBuyMenu.Length)
		{
			SpoilersBuyMenu[spoilerMenu].SetActive(false);
			spoilerMenu = (spoilerMenu + 1);
		}
	}

	public virtual void Main()
	{
	}
}
