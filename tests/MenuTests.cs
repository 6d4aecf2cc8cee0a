using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void GraphicsQuality()
	{
		Add<QualityManager>("QualityManager").gameObject.SetActive(true);
		PlayerPrefs.SetString("Quality", "Fast");
		var quality = Add<QualitySettingsJS>();
		quality.toggle = new GameObject("Toggle").AddComponent<UIToggle>();
		quality.toggle.value = true;
		quality.MyToggleName = "Best";
		quality.MessageText = "High";
		quality.gameObject.SetActive(true);
		Assert.False(quality.toggle.value);
		quality.SendMessage("OnClick");
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.True(quality.toggle.value);
		Assert.Equal("Best", PlayerPrefs.GetString("Quality"));
	}

	[Fact]
	public void PlayServices()
	{
		var menu = Inactive();
		menu.AddComponent<JSUseExample>();
		menu.AddComponent<PlayServicesPlugin>();
		menu.SetActive(true);
		EngineHost.Click(20, 100);
		Assert.Contains("Player Connected Event received", Logged(() => EngineHost.Step()));
	}
}
