/*
 * Checks the settings widgets one at a time. Each test stores a preference through
 * SecurePlayerPrefs or PlayerPrefs, builds the component with the UI control it drives, and runs a
 * frame so the component loads its value. It then changes the control and checks both the visible
 * effect and the stored value. Some tests call Engine.Clear between halves to show that a setting
 * made in the menu still reaches race cameras built afterwards. The raceCameras helper supplies
 * the three cameras a CamFollow holds, built with the Scene base's camera helper.
 */
using System.Linq;
using System.Text.RegularExpressions;
using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SettingsTests : Scene
{
	/// <summary>The race's driving camera with its two cut cameras, as CamFollow finds them.</summary>
	static Camera[] raceCameras(bool effectsOn)
	{
		CamFollow follow = camera("driving_cam", effectsOn).gameObject.AddComponent<CamFollow>();
		follow.cam2 = camera("cam2", effectsOn);
		follow.cam3 = camera("cam3", effectsOn);
		// The driving camera comes first, then cam2 and cam3, so Assert.All covers all three.
		return new[] { follow.GetComponent<Camera>(), follow.cam2, follow.cam3 };
	}

	[Fact]
	public void AntialiasingIsLoadedSavedAndReachesTheRaceCameras()
	{
		SecurePlayerPrefs.SetInt("Antialiasing", 1);
		AntialiasingSetting setting = add<AntialiasingSetting>("toggle");
		Toggle toggle = setting.gameObject.AddComponent<Toggle>();
		setting.mc = camera("menuCam", false);
		Camera[] race = raceCameras(false);
		// The first frame loads the stored 1, so the toggle and every camera's Antialiasing start
		// enabled.
		Engine.Frame();
		Assert.True(toggle.isOn);
		Assert.True(setting.mc.GetComponent<Antialiasing>().enabled);
		Assert.All(race, c => Assert.True(c.GetComponent<Antialiasing>().enabled));

		// Setting isOn directly is expected to act at once, without a frame, disabling the menu
		// camera's effect and saving 0.
		toggle.isOn = false;
		Assert.False(setting.mc.GetComponent<Antialiasing>().enabled);
		// Reading with a default of 1 shows that the 0 was really written.
		Assert.Equal(0, SecurePlayerPrefs.GetInt("Antialiasing", 1));
	}

	[Fact]
	public void SoundIsOnByDefaultAndSwitchingOffIsSaved()
	{
		AudioSettings setting = add<AudioSettings>("toggle");
		Toggle toggle = setting.gameObject.AddComponent<Toggle>();
		setting.aud = add<AudioListener>("listener");
		// The listener is disabled beforehand so the first frame has to switch it on; with no
		// stored value, sound defaults to on.
		setting.aud.enabled = false;
		Engine.Frame();
		Assert.True(toggle.isOn);
		Assert.True(setting.aud.enabled);

		toggle.isOn = false;
		Assert.False(setting.aud.enabled);
		// This setting is stored in plain PlayerPrefs under soundOnOff, not in SecurePlayerPrefs.
		Assert.Equal(0, PlayerPrefs.GetInt("soundOnOff", 1));
	}

	[Fact]
	public void MusicVolumeFollowsTheSliderAndIsSavedOnRelease()
	{
		SecurePlayerPrefs.SetFloat("bgSound", 0.3f);
		BGSoundSetting setting = add<BGSoundSetting>("slider");
		Slider slider = setting.gameObject.AddComponent<Slider>();
		Engine.Frame();
		Assert.Equal(0.3f, slider.value);
		Assert.Equal(0.3f, AudioListener.volume);

		// The volume follows the slider on the next frame, but the stored value stays 0.3 until
		// OnPointerUp.
		slider.value = 0.7f;
		Engine.Frame();
		Assert.Equal(0.7f, AudioListener.volume);
		Assert.Equal(0.3f, SecurePlayerPrefs.GetFloat("bgSound", 1));
		setting.OnPointerUp(new UnityEngine.EventSystems.PointerEventData());
		Assert.Equal(0.7f, SecurePlayerPrefs.GetFloat("bgSound", 1));
	}

	[Fact]
	public void BloomSwitchedOnInTheSettingsIsOnForTheRaceCameras()
	{
		toggleBloom setting = add<toggleBloom>("toggle");
		Toggle toggle = setting.gameObject.AddComponent<Toggle>();
		// The menu camera is built with effects present, yet bloom starts off because nothing has
		// been stored.
		setting.mc = camera("menuCam", true);
		Engine.Frame();
		Assert.False(setting.mc.GetComponent<BloomOptimized>().enabled);
		toggle.isOn = true;
		Assert.True(setting.mc.GetComponent<BloomOptimized>().enabled);

		// After Clear only the race cameras exist, built with effects off, and the earlier toggle
		// still has to turn their bloom on.
		Engine.Clear();
		Camera[] race = raceCameras(false);
		Engine.Frame();
		Assert.All(race, c => Assert.True(c.GetComponent<BloomOptimized>().enabled));
	}

	[Fact]
	public void QualityIsShownAndAppliedOnRelease()
	{
		SecurePlayerPrefs.SetInt("graphicSettings", 2);
		setQuality setting = add<setQuality>("slider");
		Slider slider = setting.gameObject.AddComponent<Slider>();
		Engine.Frame();
		Assert.Equal(2, slider.value);

		slider.value = 4;
		// Null event data is expected to be accepted; the release both saves 4 and applies it as
		// the quality level.
		setting.OnPointerUp(null);
		Assert.Equal(4, SecurePlayerPrefs.GetInt("graphicSettings", 1));
		Assert.Equal(4, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void LanguageLabelsFollowTheDropdown()
	{
		main();
		Language label = add<Language>("label");
		label.gameObject.AddComponent<Text>();
		// The label's "/n" is expected to appear as a real line break.
		label.eng = "Start/nRace";
		label.ger = "Rennen";
		Language dropdown = add<Language>("dropdown");
		dropdown.gameObject.AddComponent<Text>();
		dropdown.globalSetting = true;
		Dropdown choice = dropdown.gameObject.AddComponent<Dropdown>();
		showBombs bombs = add<showBombs>("bombs");
		bombs.bombAmount = bombs.gameObject.AddComponent<Text>();
		// A stored item count of 2 gives the plural English "2 Bombs" on the first frame.
		SecurePlayerPrefs.SetInt("whichItem", 2);
		Engine.Frame();
		Assert.Equal("Start\nRace", label.GetComponent<Text>().text);
		Assert.Equal("2 Bombs", bombs.bombAmount.text);

		// Dropdown index 1 selects German; SetLanguageGlobal spreads the choice, and 0.1 seconds
		// lets every label update.
		choice.value = 1;
		dropdown.SetLanguageGlobal();
		Engine.Run(0.1f);
		Assert.Equal("Rennen", label.GetComponent<Text>().text);
		Assert.Equal("2 Bomben", bombs.bombAmount.text);
		// A count of 1 switches the German text to the singular "Bombe".
		MainScript.globalBombsAmount = 1;
		Engine.Frame();
		Assert.Equal("1 Bombe", bombs.bombAmount.text);
	}

	[Fact]
	public void PaintIsStoredAndAppliedPerVehicle()
	{
		var paints = Enumerable.Range(0, 8).Select(i => new Material()).ToArray();
		// Every vehicle object gets the same eight materials in the order a to h, so a stored
		// index n maps to paints[n].
		setMaterial paint(int vehicle)
		{
			setMaterial s = add<setMaterial>("car" + vehicle);
			s.gameObject.AddComponent<MeshRenderer>();
			(s.a, s.b, s.c, s.d, s.e, s.f, s.g, s.h) = (paints[0], paints[1], paints[2], paints[3], paints[4], paints[5], paints[6], paints[7]);
			s.vehicle = vehicle;
			s.dd = s.gameObject.AddComponent<Dropdown>();
			return s;
		}
		// Only vehicle 1 has a stored paint (Vmat1 = 3), so vehicle 2 falls back to index 0.
		SecurePlayerPrefs.SetInt("Vmat1", 3);
		setMaterial car1 = paint(1), car2 = paint(2), shopCar2 = paint(2);
		Engine.Frame();
		Assert.Same(paints[3], car1.GetComponent<MeshRenderer>().material);
		Assert.Same(paints[0], car2.GetComponent<MeshRenderer>().material);

		car2.dd.value = 5;
		// Changing car2 is expected to repaint every object for vehicle 2, including shopCar2, to
		// store Vmat2 = 5 and to leave car1 alone.
		car2.setMaterialTrigger(5);
		Engine.Run(0.1f);
		Assert.Same(paints[5], car2.GetComponent<MeshRenderer>().material);
		Assert.Same(paints[5], shopCar2.GetComponent<MeshRenderer>().material);
		Assert.Equal(5, SecurePlayerPrefs.GetInt("Vmat2", 0));
		Assert.Same(paints[3], car1.GetComponent<MeshRenderer>().material);
	}

	[Fact]
	public void PlayerNameIsTypedSavedOrAnsweredWithARandomName()
	{
		GetPlayerName talk = add<GetPlayerName>("talk");
		talk.gameObject.AddComponent<Text>();
		talk.isTalking = true;
		talk.intro = add<Text>("intro");
		talk.intro.text = "Hello driver!";
		Button next = add<Button>("nextToPlayerSettings");
		add<Button>("initGame").interactable = next.interactable = false;
		Engine.Frame();
		// resetTextFirst restarts the typing of the intro text, which is expected to be only
		// partly shown after 0.2 seconds.
		talk.resetTextFirst();
		Engine.Run(0.2f);
		string typed = talk.GetComponent<Text>().text;
		Assert.StartsWith("Hel", typed);
		Assert.True(typed.Length < 12);
		Assert.False(next.interactable);
		// Up to 50 frames are allowed for the typing to finish, stopping once the next button
		// turns on; the final text is expected without the trailing "!".
		for (int i = 0; i < 50 && !next.interactable; i++) Engine.Frame();
		Assert.Equal("Hello driver", talk.GetComponent<Text>().text);
		Assert.True(GameObject.Find("initGame").GetComponent<Button>().interactable);

		Engine.Clear();
		GetPlayerName ask = add<GetPlayerName>("ask");
		ask.gameObject.AddComponent<Text>();
		ask.isShowingName = true;
		InputField input = add<InputField>("nameInput");
		Text typedName = add<Text>("Pname");
		foreach (string layer in new[] { "buttonLayer1", "buttonLayer2" })
		{
			GameObject l = obj(layer);
			add<Button>("a", l.transform);
			add<Button>("b", l.transform);
		}
		Engine.Frame();
		// The first frame sets the name field's limit to 10 characters.
		Assert.Equal(10, input.characterLimit);
		typedName.text = "Rosa";
		// saveName reads the Pname text, stores it in plain PlayerPrefs and answers with the name
		// within 3 seconds.
		ask.saveName();
		Engine.Run(3);
		Assert.Equal("Rosa", PlayerPrefs.GetString("playerName", ""));
		Assert.Contains("your name is Rosa", ask.GetComponent<Text>().text);

		typedName.text = "";
		// An empty name is answered within 5 seconds with an offered name in quotes of the form
		// word_digits, which the regex extracts.
		ask.saveName();
		Engine.Run(5);
		string offered = Regex.Match(ask.GetComponent<Text>().text, "\"(\\w+_\\d+)\"").Groups[1].Value;
		Assert.NotEqual("", offered);
		// saveNameRandom is expected to store exactly the name that was offered.
		ask.saveNameRandom();
		Assert.Equal(offered, PlayerPrefs.GetString("playerName", ""));

		faceToCam nameTag = add<faceToCam>("nameTag");
		// A player name tag writes the stored name both to its TextMesh and to the shadow TextMesh
		// under it.
		nameTag.isPlayer = true;
		Transform tag = obj("tag", nameTag.transform).transform;
		tag.gameObject.AddComponent<TextMesh>();
		add<TextMesh>("shadow", tag);
		nameTag.target = nameTag.target2 = nameTag.target3 = add<Camera>("cam").transform;
		Engine.Frame();
		Assert.Equal(offered, tag.GetComponent<TextMesh>().text);
		Assert.Equal(offered, tag.GetChild(0).GetComponent<TextMesh>().text);
	}

	[Fact]
	public void MenuShowsTheMatchingPanelAfterAFifthOfASecond()
	{
		menuHandler menu = add<menuHandler>("mainObject");
		// The panel order matches game states -1 to 4, so state s shows panels[s + 1].
		GameObject[] panels = { menu.m00 = obj("m00"), menu.m0 = obj("m0"), menu.m1 = obj("m1"), menu.m2 = obj("m2"), menu.m3 = obj("m3"), menu.main = obj("main") };
		Engine.Frame();
		// All panels are hidden after the first frame, so any panel that becomes visible must come
		// from setGamestate.
		foreach (GameObject p in panels) p.SetActive(false);
		for (int state = -1; state <= 4; state++)
		{
			menu.setGamestate(state);
			// At 0.16 seconds the panel is still hidden, and by 0.22 seconds exactly that panel is
			// shown, which places the delay between the two.
			Engine.Run(0.16f);
			Assert.False(panels[state + 1].activeSelf);
			Engine.Run(0.06f);
			Assert.Equal(new[] { panels[state + 1] }, panels.Where(p => p.activeSelf));
		}
	}
}
