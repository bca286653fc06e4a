using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SettingsTests : Scene
{
	[Fact]
	public void LanguageLabelsFollowTheDropdown()
	{
		main();
		Language label = add<Language>("label");
		label.gameObject.AddComponent<Text>();
		label.eng = "Start/nRace";
		label.ger = "Rennen";
		Language dropdown = add<Language>("dropdown");
		dropdown.gameObject.AddComponent<Text>();
		dropdown.globalSetting = true;
		Dropdown choice = dropdown.gameObject.AddComponent<Dropdown>();
		showBombs bombs = add<showBombs>("bombs");
		bombs.bombAmount = bombs.gameObject.AddComponent<Text>();
		SecurePlayerPrefs.SetInt("whichItem", 2);
		Engine.Frame();
		Assert.Equal("Start\nRace", label.GetComponent<Text>().text);
		Assert.Equal("2 Bombs", bombs.bombAmount.text);

		choice.value = 1;
		dropdown.SetLanguageGlobal();
		Engine.Run(0.1f);
		Assert.Equal("Rennen", label.GetComponent<Text>().text);
		Assert.Equal("2 Bomben", bombs.bombAmount.text);
		MainScript.globalBombsAmount = 1;
		Engine.Frame();
		Assert.Equal("1 Bombe", bombs.bombAmount.text);
	}
}
