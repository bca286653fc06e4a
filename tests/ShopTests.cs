/*
 * Exercises the shop and progress code, which keeps its state in MainScript's static fields and
 * persists it through SecurePlayerPrefs. Each test stores starting values, calls main() from the
 * Scene base and adds the shop component with its buttons and child objects. It then runs a frame
 * so the component reads the stored state, and makes purchases by calling the component's methods
 * directly. Engine.Clear followed by main() rebuilds the scene, and the asserts after it show
 * which state was saved and reloaded. The children helper creates ordered child objects so that
 * tests can check by index which one a component activates.
 */
using System.Linq;
using GoogleMobileAds.Api;
using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Scene
{
	/// <summary>
	/// Creates count objects named child0 onward under parent, so each one's creation order is its
	/// child index.
	/// </summary>
	static GameObject[] children(Transform parent, int count) => Enumerable.Range(0, count).Select(i => obj("child" + i, parent)).ToArray();

	[Fact]
	public void MainScriptStateComesBackInANewScene()
	{
		SecurePlayerPrefs.SetInt("coins", 900);
		main();
		Engine.Frame();
		// Spends 400 of the 900 coins, then writes suit 2, vehicle 4, two level entries and the
		// goals of level 5.
		MainScript.globalCoins -= 400;
		MainScript.writeSuits(2);
		MainScript.writeVehicles(4);
		MainScript.writeLevels(3, 1);
		MainScript.writeLevels(10, 0);
		MainScript.goals = new[] { 0, 1, 1, 0 };
		MainScript.writeLevelGoals(5);
		Engine.Frame();

		Engine.Clear();
		(MainScript.globalCoins, MainScript.Suits, MainScript.Vehicles, MainScript.gFun) = (0, new int[6], new int[5], new int[10]);
		SecurePlayerPrefs.SetInt("levelSel", 5);
		main();
		Engine.Frame();
		Assert.Equal(500, MainScript.globalCoins);
		// Suit 0 and vehicle 0 also show as owned, besides the ones that were written.
		Assert.Equal(new[] { 1, 0, 1, 0, 0, 0 }, MainScript.Suits);
		Assert.Equal(new[] { 1, 0, 0, 0, 1 }, MainScript.Vehicles);
		Assert.Equal(new[] { 1, 0, 0, 1, 0, 0, 0, 0, 0, 0 }, MainScript.gFun);
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, MainScript.gVersus);
		Assert.Equal(new[] { 0, 1, 1, 0 }, MainScript.goals);
		Assert.Equal(3, MainScript.gamestate);
	}

	/// <summary>
	/// Builds a motor upgrade row for vehicle 1: a Text label as parent, the carLevel under it with
	/// a levelUp button as its first child, and an icon Image; the row's level is read from
	/// motorSetting1.
	/// </summary>
	carLevel upgradeRow()
	{
		Text label = add<Text>("motorRow");
		label.text = "Motor";
		carLevel row = add<carLevel>("levels", label.transform);
		add<Button>("levelUp", row.transform);
		row.levelup = add<Image>("icon");
		row.setting = "motor";
		row.whichVehicle = 1;
		return row;
	}

	[Fact]
	public void PartUpgradesCostMoreEachLevelAndStopAtSeven()
	{
		SecurePlayerPrefs.SetInt("coins", 1000);
		SecurePlayerPrefs.SetInt("motorSetting1", 2);
		main();
		carLevel row = upgradeRow();
		Button button = row.transform.GetChild(0).GetComponent<Button>();
		Text label = row.GetComponentInParent<Text>();
		Engine.Frame();
		// At level 2 the next upgrade is priced at 300 coins, and the price is shown in the parent
		// label.
		Assert.Equal("Motor (300 Coins)", label.text);
		Assert.Single(row.GetComponentsInChildren<Image>());
		Assert.True(button.interactable);

		row.levelUp();
		Assert.Equal(700, MainScript.globalCoins);
		Assert.Equal(3, SecurePlayerPrefs.GetInt("motorSetting1", 1));
		Assert.Equal(3, MainScript.motorSetting);
		// The price doubles to 600 at level 3, and one more Image appears under the row.
		Assert.Equal("Motor (600 Coins)", label.text);
		Assert.Equal(2, row.GetComponentsInChildren<Image>().Length);

		// With coins one short of 600, the next frame disables the button and levelUp leaves the
		// level at 3.
		MainScript.globalCoins = 599;
		Engine.Frame();
		Assert.False(button.interactable);
		row.levelUp();
		Assert.Equal(3, SecurePlayerPrefs.GetInt("motorSetting1", 1));

		Engine.Clear();
		SecurePlayerPrefs.SetInt("motorSetting1", 6);
		SecurePlayerPrefs.SetInt("coins", 100000);
		main();
		row = upgradeRow();
		Engine.Frame();
		row.levelUp();
		row.levelUp();
		Assert.Equal(7, SecurePlayerPrefs.GetInt("motorSetting1", 1));
		// From level 6 only one upgrade goes through. It costs 4800 coins (75 × 64), continuing
		// the doubling from 300 and 600. At level 7 the second call is refused and the label drops
		// its price.
		Assert.Equal(100000 - 75 * 64, MainScript.globalCoins);
		Assert.Equal("Motor", row.GetComponentInParent<Text>().text);
		Engine.Frame();
		Assert.False(row.transform.GetChild(0).GetComponent<Button>().interactable);
	}

	[Fact]
	public void VehicleIsBoughtForMoreCoinsThanItsPriceAndStaysOwned()
	{
		SecurePlayerPrefs.SetInt("coins", 500);
		// Vehicle 2 is selected, so its star and its model are expected to show even before it is
		// bought.
		SecurePlayerPrefs.SetInt("actualVehicle", 2);
		main();
		LoadVehicle shop() { LoadVehicle v = add<LoadVehicle>("vehicle2"); children(v.transform, 2); v.vehicleNumber = 2; v.costs = 500; v.buy = add<Button>("buy"); v.starBuy = obj("starBuy"); return v; }
		LoadVehicle vehicle = shop();
		showStar star = add<showStar>("star");
		star.vehicleNr = 2;
		star.star = obj("starImage");
		checkSuitMM models = add<checkSuitMM>("models");
		models.isVehicle = true;
		GameObject[] model = children(models.transform, 5);
		Engine.Frame();
		// 500 coins equal the 500 price, yet buying stays off; until the vehicle is owned, child 1
		// is shown and child 0 is hidden.
		Assert.False(vehicle.buy.interactable);
		Assert.True(vehicle.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(vehicle.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(star.star.activeSelf);
		Assert.Equal(new[] { model[2] }, model.Where(m => m.activeSelf));

		// At 501 coins buying is allowed, and it leaves 1 coin.
		MainScript.globalCoins = 501;
		Engine.Frame();
		Assert.True(vehicle.buy.interactable);
		vehicle.buyVehicle();
		Engine.Frame();
		Assert.Equal(1, MainScript.globalCoins);
		Assert.True(vehicle.starBuy.activeSelf);

		Engine.Clear();
		main();
		vehicle = shop();
		Engine.Frame();
		// After rebuilding, child 0 shows instead of child 1 and the coins stay at 1, so both the
		// ownership and the coins were saved.
		Assert.True(vehicle.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(vehicle.transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal(1, MainScript.globalCoins);
	}

	[Fact]
	public void SuitIsBoughtWornStarredAndShown()
	{
		SecurePlayerPrefs.SetInt("coins", 300);
		main();
		loadSuit suit(int number)
		{
			loadSuit s = add<loadSuit>("suit" + number);
			children(s.transform, 2);
			(s.suitNumber, s.costs, s.buy, s.wear, s.star, s.starBuy) = (number, 200, add<Button>("buy"), add<Button>("wear"), obj("star"), obj("starBuy"));
			return s;
		}
		loadSuit first = suit(0), third = suit(3);
		checkSuitMM worn = add<checkSuitMM>("driver");
		GameObject[] suits = children(worn.transform, 6);
		Engine.Frame();
		// 300 coins cover the 200 price; the wear button stays hidden until the suit is owned, and
		// suit 0 carries the star.
		Assert.True(third.buy.interactable);
		Assert.False(third.wear.gameObject.activeSelf);
		Assert.True(first.star.activeSelf);

		third.buySuit();
		Engine.Frame();
		Assert.Equal(100, MainScript.globalCoins);
		Assert.Equal(1, MainScript.Suits[3]);
		Assert.True(third.wear.gameObject.activeSelf);

		// Wearing saves actualSuit 3, moves the star from suit 0 to suit 3, and shows only child 3
		// of the driver.
		third.wearSuit();
		Engine.Frame();
		Assert.Equal(3, SecurePlayerPrefs.GetInt("actualSuit", 0));
		Assert.True(third.star.activeSelf);
		Assert.False(first.star.activeSelf);
		Assert.Equal(new[] { suits[3] }, suits.Where(s => s.activeSelf));
		Engine.Clear();
		main();
		Engine.Frame();
		// After rebuilding, suit 0 and the bought suit 3 are owned, and suit 3 is worn.
		Assert.Equal(new[] { 1, 0, 0, 1, 0, 0 }, MainScript.Suits);
		Assert.Equal(3, MainScript.actualSuit);
	}

	[Fact]
	public void BombsAreBoughtWhileCoinsAndBagRoomAllow()
	{
		SecurePlayerPrefs.SetInt("coins", 250);
		main();
		itemshop shop = add<itemshop>("bombShop");
		// Each bomb costs 100 of the 250 coins, and the bag holds 3.
		shop.itemValue = 100;
		shop.buy = add<Button>("buy");
		showBombs label(string name) { showBombs b = add<showBombs>(name); b.bombAmount = b.gameObject.AddComponent<Text>(); return b; }
		showBombs slots = label("slots"), free = label("free"), count = label("count");
		slots.isSlots = true;
		free.isFreeSlots = true;
		Engine.Frame();
		Assert.True(shop.buy.interactable);
		Assert.Equal("3 Slots", slots.bombAmount.text);
		Assert.Equal("0 Bombs", count.bombAmount.text);

		shop.buyItem();
		Engine.Frame();
		Assert.Equal(150, MainScript.globalCoins);
		Assert.Equal(1, SecurePlayerPrefs.GetInt("whichItem", 0));
		// After one purchase, the free-slot label shows used over total, and the count uses the
		// singular.
		Assert.Equal("1/3 Slots", free.bombAmount.text);
		Assert.Equal("1 Bomb", count.bombAmount.text);
		shop.buyItem();
		Engine.Frame();
		Assert.Equal("2 Bombs", count.bombAmount.text);
		// 50 coins remain, which is below the price, so the next frame disables buying.
		Assert.False(shop.buy.interactable);

		MainScript.globalCoins = 1000;
		Engine.Frame();
		// Coins are now plentiful, but the third bomb fills all 3 slots and buying turns off
		// again.
		shop.buyItem();
		Engine.Frame();
		Assert.Equal(3, MainScript.globalBombsAmount);
		Assert.False(shop.buy.interactable);
	}

	[Fact]
	public void CoinLabelAndThe550CoinButton()
	{
		SecurePlayerPrefs.SetInt("coins", 550);
		main();
		coins label = add<coins>("coins");
		label.gameObject.AddComponent<Text>();
		checkMoney gate = add<checkMoney>("gate");
		Button button = gate.gameObject.AddComponent<Button>();
		button.interactable = false;
		Engine.Frame();
		Assert.Equal("550", label.GetComponent<Text>().text);
		// The button is on at exactly 550 coins and off at 549.
		Assert.True(button.interactable);
		MainScript.globalCoins = 549;
		Engine.Frame();
		Assert.False(button.interactable);
	}

	[Fact]
	public void UnpaidGameShowsThePriceAndRequestsTheBanner()
	{
		checkNoAds noAds() { checkNoAds n = add<checkNoAds>("noAds"); (n.bought, n.button, n.price) = (obj("bought"), obj("buy"), obj("price")); return n; }
		checkNoAds state = noAds();
		add<GoogleAdmobTest>("ads");
		// BannerView.last is cleared so that it can only hold a banner requested in this test.
		BannerView.last = null;
		Engine.Frame();
		Assert.True(state.price.activeSelf && state.button.activeSelf);
		Assert.False(state.bought.activeSelf);
		BannerView banner = BannerView.last;
		Assert.True(banner.loaded && banner.shown);

		Engine.Clear();
		// Engine.Clear is expected to destroy the banner.
		Assert.True(banner.destroyed);
		BannerView.last = null;
		// With nA stored as 1, no banner is requested, and the bought object shows instead of the
		// price and the buy button.
		SecurePlayerPrefs.SetInt("nA", 1);
		state = noAds();
		add<GoogleAdmobTest>("ads");
		Engine.Frame();
		Assert.Null(BannerView.last);
		Assert.False(state.price.activeSelf || state.button.activeSelf);
		Assert.True(state.bought.activeSelf);
	}

	[Fact]
	public void LevelTilesLightGoalsAndUnlockTheNextLevel()
	{
		// Level 0 reached all four goals and level 1 only its second; levelSel 1 makes level 1 the
		// selected level.
		MainScript.goals = new[] { 1, 1, 1, 1 };
		MainScript.writeLevelGoals(0);
		MainScript.goals = new[] { 0, 1, 0, 0 };
		MainScript.writeLevelGoals(1);
		SecurePlayerPrefs.SetInt("levelSel", 1);
		main();
		// Adds first + 4 inactive children with Animators to parent and returns the last four,
		// which serve as goal markers.
		GameObject[] markers(Transform parent, int first)
		{
			GameObject[] all = children(parent, first + 4);
			foreach (GameObject m in all) { m.AddComponent<Animator>(); m.SetActive(false); }
			return all.Skip(first).ToArray();
		}
		checkLevel tile(int level)
		{
			checkLevel t = add<checkLevel>("tile" + level);
			t.level = level;
			// Each tile gets two children; under the second, a goals object holds six other
			// children followed by the four markers at indices 6 to 9.
			markers(obj("goals", children(t.transform, 2)[1].transform).transform, 6);
			return t;
		}
		checkLevel done = tile(0), next = tile(1), locked = tile(2);
		checkLevelGoals inLevel = add<checkLevelGoals>("goals");
		inLevel.isInLevel = true;
		GameObject[] inLevelMarkers = markers(inLevel.transform, 4);
		Engine.Frame();
		// Reads whether markers 6 to 9 of a tile are active.
		bool[] lit(checkLevel t) => Enumerable.Range(6, 4).Select(i => t.transform.GetChild(1).GetChild(0).GetChild(i).gameObject.activeSelf).ToArray();
		Assert.Equal(new[] { true, true, true, true }, lit(done));
		Assert.Equal(new[] { false, true, false, false }, lit(next));
		// The lit marker of level 1 is expected to have its Animator bool "active" set.
		Assert.True(next.transform.GetChild(1).GetChild(0).GetChild(7).GetComponent<Animator>().bools["active"]);
		// Levels 0 and 1 are unlocked in gVersus and level 2 is not; unlocked tiles show child 1
		// and locked ones show child 0.
		Assert.Equal(new[] { 1, 1, 0 }, MainScript.gVersus.Take(3));
		Assert.True(next.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(next.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(locked.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(locked.transform.GetChild(1).gameObject.activeSelf);
		// The in-level markers show the goals of level 1, the selected level.
		Assert.Equal(new[] { false, true, false, false }, inLevelMarkers.Select(m => m.activeSelf));
	}

	[Fact]
	public void StatisticsShowStoredTotalsAndTrophiesAtTheirThresholds()
	{
		// Rotations, highscores and total coins sit one below the values used in the second half,
		// and no four-star entry is stored.
		foreach (var (key, value) in new[] { ("globalAccidents", 4), ("globalAmountTracks", 9), ("globalRot360", 999), ("globalAmoutHighscore", 499), ("globalCoinsInsg", 999999) })
			SecurePlayerPrefs.SetInt(key, value);
		SecurePlayerPrefs.SetString("globalTimeDriven", "00 : 12 : 05 : 500");
		main();
		loadStats stats = add<loadStats>("stats");
		Text[] t = Enumerable.Range(1, 6).Select(i => add<Text>("t" + i)).ToArray();
		(stats.t1, stats.t2, stats.t3, stats.t4, stats.t5, stats.t6) = (t[0], t[1], t[2], t[3], t[4], t[5]);
		loadStats trophies()
		{
			loadStats s = add<loadStats>("trophies");
			s.trophy = true;
			(s.tr1, s.tr2, s.tr3, s.tr4) = (obj("tr1"), obj("tr2"), obj("tr3"), obj("tr4"));
			(s.tri1, s.tri2, s.tri3, s.tri4) = (obj("tri1"), obj("tri2"), obj("tri3"), obj("tri4"));
			foreach (GameObject g in new[] { s.tr1, s.tr2, s.tr3, s.tr4 }) g.SetActive(false);
			return s;
		}
		loadStats below = trophies();
		Engine.Frame();
		// The six texts are expected to show, in order, accidents, time driven, tracks, rotations,
		// highscores and total coins, exactly as stored.
		Assert.Equal(new[] { "4", "00 : 12 : 05 : 500", "9", "999", "499", "999999" }, t.Select(x => x.text));
		Assert.False(below.tr1.activeSelf || below.tr2.activeSelf || below.tr3.activeSelf || below.tr4.activeSelf);
		Assert.True(below.tri1.activeSelf && below.tri2.activeSelf && below.tri3.activeSelf && below.tri4.activeSelf);

		Engine.Clear();
		// Storing these four values is expected to turn all four trophies on and all four tri
		// objects off.
		foreach (var (key, value) in new[] { ("globalRot360", 1000), ("global4StarsinOne", 1), ("globalAmoutHighscore", 500), ("globalCoinsInsg", 1000000) })
			SecurePlayerPrefs.SetInt(key, value);
		main();
		loadStats reached = trophies();
		Engine.Frame();
		Assert.True(reached.tr1.activeSelf && reached.tr2.activeSelf && reached.tr3.activeSelf && reached.tr4.activeSelf);
		Assert.False(reached.tri1.activeSelf || reached.tri2.activeSelf || reached.tri3.activeSelf || reached.tri4.activeSelf);
	}
}
