/*
 * Stores what a finished level 0 leaves behind, then builds either the showEndofMission end screen
 * or the showCoins columns and lets time run. The rewards are 3 earned coins plus missions 5 + 6 +
 * 4 + 2, so 20 in all. The coins must rise from 100 to 120 exactly once. Each test then clears the
 * scene and builds it again with the same stored values, and checks that nothing is paid twice.
 */
using System.Linq;
using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests : Scene
{
	/// <summary>What Player stores at the finish of level 0: all four goals met, earned coins and mission rewards.</summary>
	static void finished()
	{
		// All four goals are marked met for level 0, so every goal image is expected to light.
		MainScript.goals = new[] { 1, 1, 1, 1 };
		MainScript.writeLevelGoals(0);
		foreach (var (key, value) in new[] { ("coins", 100), ("coinsEarned", 3), ("mission1", 5), ("mission2", 6), ("mission3", 4), ("mission4", 2), ("globalCoinsInsg", 1000) })
			SecurePlayerPrefs.SetInt(key, value);
	}

	/// <summary>After a full count, a later scene start loads no reward still to pay.</summary>
	static void nothingLeftToPay()
	{
		// These are static MainScript fields, read after the first frame of a new scene.
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { MainScript.coinsEarned, MainScript.mission1, MainScript.mission2, MainScript.mission3, MainScript.mission4 });
	}

	static showEndofMission endScreen()
	{
		main();
		showEndofMission end = add<showEndofMission>("end");
		end.gameObject.AddComponent<AudioSource>();
		// Five mission texts, m0 to m4, are shown during the first count and stay hidden on a
		// repeat.
		Text[] m = Enumerable.Range(0, 5).Select(i => add<Text>("m" + i)).ToArray();
		(end.m0, end.m1, end.m2, end.m3, end.m4, end.coinsText) = (m[0], m[1], m[2], m[3], m[4], add<Text>("coins"));
		Image[] goal = Enumerable.Range(1, 4).Select(i => add<Image>("i" + i)).ToArray();
		// The goal images start inactive; the end screen switches them on one by one.
		foreach (Image g in goal) { g.gameObject.AddComponent<Animator>(); g.gameObject.SetActive(false); }
		(end.i1, end.i2, end.i3, end.i4) = (goal[0], goal[1], goal[2], goal[3]);
		(end.proceed, end.münze, end.newWorldSnd, end.newWorld) = (add<Button>("proceed"), add<AudioSource>("coin"), add<AudioSource>("world"), obj("newWorld"));
		end.newWorld.SetActive(false);
		return end;
	}

	[Fact]
	public void EndScreenLightsGoalsCountsRewardsIntoTheCoinsAndOpensTheNextWorld()
	{
		finished();
		showEndofMission end = endScreen();
		Text[] m = { end.m0, end.m1, end.m2, end.m3, end.m4 };
		Image[] goal = { end.i1, end.i2, end.i3, end.i4 };
		Engine.Frame();
		// 1000 + 20 = 1020 is stored after a single frame, before any visible counting.
		Assert.Equal(1020, SecurePlayerPrefs.GetInt("globalCoinsInsg", 0));
		Assert.False(end.proceed.gameObject.activeSelf);
		// At 1.1 s only the first goal is lit; by 2.5 s all four are lit.
		Engine.Run(1.1f);
		Assert.Equal(new[] { true, false, false, false }, goal.Select(g => g.gameObject.activeSelf));
		Engine.Run(1.4f);
		Assert.All(goal, g => Assert.True(g.gameObject.activeSelf));
		Assert.All(m, t => Assert.True(t.gameObject.activeSelf));
		Assert.Equal(100, MainScript.globalCoins);

		// The coins are counted up to 120 within the next 8 seconds, after which proceed and the
		// new-world object appear and gVersus[1] is 1.
		Engine.Run(8);
		Assert.Equal(120, MainScript.globalCoins);
		Assert.Equal(120, SecurePlayerPrefs.GetInt("coins", 0));
		Assert.Equal("120", end.coinsText.text);
		Assert.True(end.proceed.gameObject.activeSelf);
		Assert.True(end.newWorld.activeSelf);
		Assert.Equal(1, MainScript.gVersus[1]);

		// Engine.Clear removes the objects but keeps the stored values, so the second screen sees
		// the state the first count left.
		Engine.Clear();
		end = endScreen();
		Engine.Frame();
		nothingLeftToPay();
		Engine.Run(10);
		Assert.All(new[] { end.i1, end.i2, end.i3, end.i4 }, g => Assert.True(g.gameObject.activeSelf));
		Assert.All(new[] { end.m0, end.m1, end.m2, end.m3, end.m4 }, t => Assert.False(t.gameObject.activeSelf));
		Assert.Equal(120, SecurePlayerPrefs.GetInt("coins", 0));
		// The total stays 1020: the second start adds nothing.
		Assert.Equal(1020, SecurePlayerPrefs.GetInt("globalCoinsInsg", 0));
		Assert.True(end.proceed.gameObject.activeSelf);
	}

	static showCoins coinColumns()
	{
		main();
		showCoins columns = add<showCoins>("columns");
		columns.gameObject.AddComponent<AudioSource>();
		// Four columns start inactive, and showCoins switches them on in order.
		foreach (int i in Enumerable.Range(0, 4)) obj("column" + i, columns.transform).SetActive(false);
		columns.gameObject.AddComponent<Text>();
		(columns.specialCheckbox, columns.audio, columns.münze) = (true, new AudioClip { length = 0.2f }, add<AudioSource>("coin"));
		(columns.returnButton, columns.newWorld) = (obj("return"), obj("newWorld"));
		// A second showCoins with showEarned shows coinsEarned: "3" before the count, "0" after
		// it.
		showCoins earned = add<showCoins>("earned");
		earned.gameObject.AddComponent<Text>();
		(earned.showEarned, earned.münze) = (true, columns.münze);
		return columns;
	}

	[Fact]
	public void CoinColumnsCountRewardsThenMakeTrueSavesTheCoins()
	{
		finished();
		showCoins columns = coinColumns();
		Text earned = GameObject.Find("earned").GetComponent<Text>();
		GameObject[] column = Enumerable.Range(0, 4).Select(i => columns.transform.GetChild(i).gameObject).ToArray();
		Engine.Frame();
		Assert.False(columns.returnButton.activeSelf || columns.newWorld.activeSelf);
		Assert.Equal("3", earned.text);
		Engine.Run(1.5f);
		Assert.Equal(new[] { true, false, false, false }, column.Select(c => c.activeSelf));
		Engine.Run(1);
		Assert.All(column, c => Assert.True(c.activeSelf));

		int[] counted = new int[600];
		for (int f = 0; f < counted.Length; f++) { Engine.Frame(); counted[f] = MainScript.globalCoins; }
		// Over any 14 consecutive frames the total may grow by 0 to 2, so the 20 coins are paid
		// out gradually, not at once.
		Assert.All(Enumerable.Range(14, counted.Length - 14), f => Assert.InRange(counted[f] - counted[f - 14], 0, 2));
		Assert.Equal(120, MainScript.globalCoins);
		Assert.Equal("0", earned.text);
		Assert.Equal("120", columns.GetComponent<Text>().text);
		Assert.True(columns.returnButton.activeSelf);
		Assert.True(columns.newWorld.activeSelf);
		Assert.Equal(1, MainScript.gVersus[1]);

		Engine.Clear();
		columns = coinColumns();
		Engine.Frame();
		nothingLeftToPay();
		Engine.Run(10);
		Assert.Equal(120, MainScript.globalCoins);
		Assert.True(columns.returnButton.activeSelf);

		// makeTrue stores MainScript.globalCoins (120) as coins instead of adding the 3 earned
		// coins to 0, and clears coinsEarned.
		SecurePlayerPrefs.SetInt("coins", 0);
		SecurePlayerPrefs.SetInt("coinsEarned", 3);
		columns.makeTrue();
		Engine.Frame();
		Assert.Equal(120, SecurePlayerPrefs.GetInt("coins", 0));
		Assert.Equal(0, SecurePlayerPrefs.GetInt("coinsEarned", 3));
	}
}
