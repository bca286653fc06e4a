using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HighscoreTests : Scene
{
	/// <summary>A scene with a highscore object for level 3, as the finish or the menu holds it.</summary>
	static sqlPost scene(bool showing)
	{
		// scene is called several times in one test, so the previous scene's objects are cleared
		// first.
		Engine.Clear();
		SecurePlayerPrefs.SetInt("levelSel", 3);
		main();
		sqlPost sql = add<sqlPost>("highscores");
		sql.gameObject.AddComponent<Text>();
		(sql.isShowing, sql.level) = (showing, 3);
		Engine.Frame();
		return sql;
	}

	static void post(string player, string time)
	{
		PlayerPrefs.SetString("playerName", player);
		scene(false).post(time);
		Engine.Run(0.1f);
	}

	[Fact]
	public void TimesThatMakeTheListArePostedAndTheListIsShown()
	{
		using (var server = new Highscores())
		{
			post("Rosa", "00:30:000");
			post("Max", "00:20:500");
			post("Ida", "00:40:000");
			post("Slow", "00:50:000");
			Assert.Equal("Max\t00:20:500\nRosa\t00:30:000\nIda\t00:40:000\n", server.scores(3));
			post("Tim", "00:35:000");
			Assert.Equal("Max\t00:20:500\nRosa\t00:30:000\nTim\t00:35:000\n", server.scores(3));
			Assert.Equal("", server.scores(2));
			// Five posts were made, but the stored count is 4, so one of them is not counted.
			Assert.Equal(4, SecurePlayerPrefs.GetInt("globalAmoutHighscore", 0));

			Text list = scene(true).GetComponent<Text>();
			Assert.Equal("Loading Scores", list.text);
			Engine.Frame();
			// Two spaces are added per character short of 10: "Max" gets 14 spaces, and the empty
			// fourth line gets 20.
			string pad(string name) => name + new string(' ', 2 * (10 - name.Length));
			Assert.Equal(pad("Max") + "\t00:20:500\n" + pad("Rosa") + "\t00:30:000\n" + pad("Tim") + "\t00:35:000\n" + pad(""), list.text);
		}
		// The server is stopped here, but http_proxy still names its port, so the request fails.
		Text offline = scene(true).GetComponent<Text>();
		Engine.Frame();
		Assert.Equal("NO CONNECTION", offline.text);
	}
}
