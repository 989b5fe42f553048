/*
 * Checks the rules behind round results, mostly through Setup.Play, which starts a round on a
 * mode, map and level, ends it with the given outcome and hit counts, and waits out the result
 * panel. The tests cover star ratings and their saving, level unlocks, Restart and Next Level,
 * loss messages, map unlocks from the zombie level, gear wear, per-mode totals, defense scaling,
 * the rating prompt, result buttons and exit from pause. Levels such as 101 to 107 and 200 give
 * each case its own save keys. Button calls to the platform bridge and ads are seen by capturing
 * Console output.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the game's features rest on.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Hits over shots pick the lit stars: 8/10 gives three, 6/10 two, 5/10 one; with no shots
	/// BreakBomb and HostageRescue light three, and ZombieMode with 0 of 4 lights one.
	/// CompetitiveMode lights three but saves none.
	/// </summary>
	[Theory]
	[InlineData(GameMode.BreakBomb, 101, 8, 10, 3, 3)]
	[InlineData(GameMode.BreakBomb, 102, 6, 10, 2, 2)]
	[InlineData(GameMode.BreakBomb, 103, 5, 10, 1, 1)]
	[InlineData(GameMode.BreakBomb, 104, 0, 0, 3, 3)]
	[InlineData(GameMode.HostageRescue, 105, 0, 0, 3, 3)]
	[InlineData(GameMode.ZombieMode, 106, 0, 4, 1, 1)]
	[InlineData(GameMode.CompetitiveMode, 107, 8, 10, 3, 0)]
	public void StarsFollowTheHitRatioAndTheBestIsSaved(GameMode mode, int level, int hits, int shots, int lit, int saved)
	{
		// Round takes a one-based map, while getStars and the level getters take zero-based
		// indexes: map 3 here is index 2.
		RoundScene scene = Setup.Play(mode, 3, level, true, hits, shots);

		Assert.Equal(lit, Setup.StarsLit(scene));
		Assert.Equal(saved, GameR.modeManager.getStars(mode, 2, level));
	}

	[Fact]
	public void AWorseRoundKeepsTheBestStars()
	{
		// A three-star round, then a one-star round on the same level: the saved best stays 3.
		Setup.Play(GameMode.HostageRescue, 4, 200, true, 8, 10);
		Setup.Play(GameMode.HostageRescue, 4, 200, true, 1, 10);

		Assert.Equal(3, GameR.modeManager.getStars(GameMode.HostageRescue, 3, 200));
	}

	[Fact]
	public void OnlyAWinOnTheHighestLevelUnlocksTheNext()
	{
		// Winning the highest unlocked level on map 2 (index 1) raises it by one; a win on a lower
		// level or a loss on the new top leaves it unchanged.
		int max = GameR.modeManager.getSniperModeLevel(1);
		Setup.Play(GameMode.SniperMode, 2, max, true, 8, 10);
		Assert.Equal(max + 1, GameR.modeManager.getSniperModeLevel(1));

		Setup.Play(GameMode.SniperMode, 2, 1, true, 8, 10);
		Setup.Play(GameMode.SniperMode, 2, max + 1, false, 8, 10);
		Assert.Equal(max + 1, GameR.modeManager.getSniperModeLevel(1));
	}

	[Theory]
	[InlineData(GameMode.BreakBomb, true)]
	[InlineData(GameMode.BreakBomb, false)]
	[InlineData(GameMode.ZombieMode, true)]
	public void RestartReplaysTheLevelJustPlayed(GameMode mode, bool win)
	{
		RoundScene scene = Setup.Play(mode, 1, 5, win, 8, 10);
		int loads = Application.loadCount;
		// Lowered blood shows that Restart refills it to 100.
		PlayerRManager.player.blood = 20;

		scene.Click("RestartBtn");

		// Restart keeps level 5 after both a win and a loss; ZombieMode keeps its own
		// current-level static.
		Assert.Equal(5, mode == GameMode.ZombieMode ? ZombieQModeManager.curSelectLevel : BreakBombModeManager.curSelectLevel);
		Assert.Equal(100, PlayerRManager.player.blood);
		Assert.False(scene.over.qOver.activeSelf);
		Assert.Equal(loads + 1, Application.loadCount);
	}

	[Fact]
	public void NextLevelReloadsOnTheAdvancedLevel()
	{
		RoundScene scene = Setup.Play(GameMode.ZombieMode, 1, 7, true, 8, 10);
		int loads = Application.loadCount;

		// After a win on level 7 the current level is already 8, and Next Level reloads on it.
		scene.Click("NextLevelBtn");

		Assert.Equal(8, ZombieQModeManager.curSelectLevel);
		Assert.Equal(loads + 1, Application.loadCount);
	}

	/// <summary>
	/// TIME UP shows in red (1, 0, 0) and YOU FAIL in grey (0.5, 0.5, 0.5); both hide Next Level
	/// and the star background and keep the level at 1.
	/// </summary>
	[Theory]
	[InlineData(true, "TIME UP", 1f, 0f)]
	[InlineData(false, "YOU FAIL", 0.5f, 0.5f)]
	public void ALostRoundSaysWhyInItsColourAndOffersNoNextLevel(bool timeUp, string text, float red, float green)
	{
		RoundScene scene = new RoundScene();
		scene.Round(GameMode.SniperMode, 1, 1);
		scene.End(false, timeUp, 1, 0, 1, 10, 0);
		scene.Wait(2);

		Assert.Equal(text, scene.over.result.text);
		Assert.Equal(new Color(red, green, green, 1), scene.over.result.color);
		Assert.False(scene.over.nextLevelBtn.activeSelf);
		Assert.False(scene.over.starBg.activeSelf);
		Assert.Equal(1, GangsterManagerS.curSelectLevel);
	}

	[Fact]
	public void TheZombieLevelUnlocksMapsAtEachTenUpToForty()
	{
		// Locks maps 1 to 4 so the unlocks can be seen; level 29 has passed 10 and 20 but not 30
		// or 40, so only maps 1 and 2 open.
		for(int i = 1; i < 5; i++)
		{
			GameR.mapManager.GetMapByIndex(i).setActive(false);
		}

		GameR.modeManager.SetZombieModeLevel(29);

		Assert.True(GameR.mapManager.GetMapByIndex(1).isActive());
		Assert.True(GameR.mapManager.GetMapByIndex(2).isActive());
		Assert.False(GameR.mapManager.GetMapByIndex(3).isActive());
		Assert.False(GameR.mapManager.GetMapByIndex(4).isActive());
	}

	[Fact]
	public void EachRoundWearsTheGearDownToALostUnit()
	{
		PropR armor = GameR.propManager.getCurSelectedArmor();
		PropR gloves = GameR.propManager.getCurSelectedGloves();
		// Armor starts at 2 units with damage 2; each round, won or lost, takes one damage, and a
		// unit goes when damage reaches 0, so two rounds leave 0 damage and 1 unit, saved for a
		// new PropR. Gloves at count 0 keep damage 5.
		armor.setCount(2, true);
		armor.setDamage(2, true);
		gloves.setCount(0, true);
		gloves.setDamage(5, true);

		Setup.Play(GameMode.EliteMode, 1, 1, false, 0, 0);
		Assert.Equal(1, armor.getDamage());
		Assert.Equal(2, armor.getCount());
		Setup.Play(GameMode.EliteMode, 1, 1, true, 0, 0);

		PropR saved = new PropR("armor");
		Assert.Equal(0, saved.getDamage());
		Assert.Equal(1, saved.getCount());
		Assert.Equal(5, gloves.getDamage());
	}

	[Fact]
	public void CompetitiveTotalsAreKeptPerMapAndKnifeAndEliteTotalsOverall()
	{
		// Totals are read first because earlier tests may add to them. Competitive keys carry the
		// one-based map: a win on map 2 adds one win and Play's 10 kills, a loss on map 5 one
		// loss.
		int winsMap2 = PreviewLabs.PlayerPrefs.GetInt("P.CWinMap2", 0);
		int killsMap2 = PreviewLabs.PlayerPrefs.GetInt("P.CKillsMap2", 0);
		int lostMap5 = PreviewLabs.PlayerPrefs.GetInt("P.CLostMap5", 0);
		int knifeLost = PlayerRManager.player.KLost;

		Setup.Play(GameMode.CompetitiveMode, 2, 1, true, 8, 10);
		Setup.Play(GameMode.CompetitiveMode, 5, 1, false, 8, 10);
		Setup.Play(GameMode.KnifeMode, 1, 1, false, 8, 10);
		// Elite kills are reset, one Elite round adds Play's 10 kills, and the saved 10 still
		// holds after the setETJ call.
		PlayerRManager.player.EKills = 0;
		Setup.Play(GameMode.EliteMode, 1, 1, true, 8, 10);
		PlayerRManager.player.setETJ(false, 5, 0);

		Assert.Equal(winsMap2 + 1, PreviewLabs.PlayerPrefs.GetInt("P.CWinMap2", 0));
		Assert.Equal(killsMap2 + 10, PreviewLabs.PlayerPrefs.GetInt("P.CKillsMap2", 0));
		Assert.Equal(lostMap5 + 1, PreviewLabs.PlayerPrefs.GetInt("P.CLostMap5", 0));
		Assert.Equal(knifeLost + 1, new PlayerR().KLost);
		Assert.Equal(10, PreviewLabs.PlayerPrefs.GetInt(PlayerR.PlayerREKills, 0));
	}

	[Fact]
	public void DefensePowerFallsWithLevelToAFloor()
	{
		// Level 0 gives full defense 1.0 and 30000 the floor of 0.3; leveltmp sits at a fixed
		// offset from the level.
		PlayerR player = new PlayerR();
		player.setDefLevel(0);
		Assert.Equal(1.0f, player.defensePower);
		player.setDefLevel(30000);
		Assert.Equal(0.3f, player.defensePower);
		Assert.Equal(30000 - 7890, player.leveltmp);
	}

	[Fact]
	public void TheRatingPromptStopsAfterThreeResults()
	{
		// With two prompts counted, the third result shows the rating panel and the fourth does
		// not; the count stops at 3.
		PlayerRManager.player.rateCount = 2;
		RoundScene third = Setup.Play(GameMode.EliteMode, 1, 1, true, 8, 10);
		RoundScene fourth = Setup.Play(GameMode.EliteMode, 1, 1, true, 8, 10);

		Assert.True(third.rate.qRate.activeSelf);
		Assert.False(fourth.rate.qRate.activeSelf);
		Assert.Equal(3, new PlayerR().rateCount);
	}

	[Theory]
	[InlineData("RateBtn", "U3dCallAndroid.rateGame()")]
	[InlineData("ShareBtn", "U3dCallAndroid.ShareOther()")]
	[InlineData("RankBtn", "U3dCallAndroid.ShowLeaderboardsRequested(9, 3)")]
	[InlineData("MoreBtn", "UnityAds.ShowAds()")]
	[InlineData("FreeCoins", "UnityAds.ShowRewordAds()")]
	[InlineData("Game1", "U3dCallAndroid.OpenDownload(")]
	public void ResultButtonsCallTheBridgeAndTheAds(string button, string call)
	{
		// Sets sniper level 9, which the leaderboard call is expected to carry.
		GameR.modeManager.setSniperModeLevel(2, 9);
		RoundScene scene = Setup.Play(GameMode.SniperMode, 3, 1, false, 0, 0);
		// Stdout is swapped for a StringWriter around the click and restored before asserting, so
		// the bridge and ad calls are read as printed text.
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);

		scene.Click(button);

		System.Console.SetOut(console);
		Assert.Contains(call, log.ToString());
	}

	[Fact]
	public void ExitFromPauseLetsTimeRunAndLoadsTheMenu()
	{
		RoundScene scene = new RoundScene();
		scene.Round(GameMode.ZombieMode, 1, 1);
		scene.pause.ShowQPause();

		// Exit restores timeScale 1 and enters PROGRESS; Resume in that state does not return to
		// PLAY, and a second later the "UI2" menu scene is loaded.
		scene.Click("Exit");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		scene.Click("Resume");
		Assert.Equal(GameState.PROGRESS, GameR.gameState);

		scene.Wait(1);
		Assert.Equal("UI2", Application.loadedLevelName);
	}
}
