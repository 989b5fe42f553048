/*
 * Reads commands from standard input one line at a time, echoes each one and passes its words to
 * Handle, which checks the word count and arguments before driving the RoundScene. If Handle
 * returns false, or a number fails to parse, it prints the usage line and skips the report. After
 * each accepted command, Print writes the panel states, result details, pause slider values,
 * shared game state and tagged object counts. The scene lives in a static field and is rebuilt
 * when Application.loadCount shows that a load has emptied the object list since the last check.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the round's scene, then reads host events from standard input,
/// one a line, and prints what the screen shows and the state behind it after each.
/// </summary>
public static class Program
{
	const string Usage = "usage: round MODE MAP LEVEL | end win|timeup|fail KILLS HEADSHOTS HITS SHOTS COINS"
		+ " | wait SECONDS | click NAME | pause | slide SENSITIVITY SMOOTH";

	static RoundScene scene;
	/// <summary>
	/// The loadCount seen at the last check; it starts at 0, so a round before any load keeps the
	/// scene built in Main.
	/// </summary>
	static int loads;

	public static void Main()
	{
		scene = new RoundScene();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			// Repeated spaces give no empty words, so a blank or all-space line has no words and
			// is skipped without an echo.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(w.Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			try
			{
				if(!Handle(w))
				{
					Console.WriteLine(Usage);
					continue;
				}
			}
			catch(FormatException)
			{
				Console.WriteLine(Usage);
				continue;
			}
			// Only commands that were accepted get a report.
			Print();
		}
	}

	static bool Handle(string[] w)
	{
		switch(w[0])
		{
			case "round":
				// With a string, IsDefined matches member names only, case-sensitively, so
				// "ZombieMode" passes and "2" or "zombiemode" fail before Enum.Parse runs.
				if(w.Length != 4 || !Enum.IsDefined(typeof(GameMode), w[1]))
				{
					return false;
				}
				int map = Int(w[2]), level = Int(w[3]);
				// Maps are numbered from 1, so with three maps only 1 to 3 pass.
				if(map < 1 || map > GameR.mapManager.maps.Count)
				{
					return false;
				}
				// This check runs before Round, because a load started by an earlier command has
				// emptied the scene list and its components would be gone.
				if(Application.loadCount != loads)
				{
					// A scene was loaded since: the round's scene is built again.
					loads = Application.loadCount;
					scene = new RoundScene();
				}
				scene.Round(Enum.Parse<GameMode>(w[1]), map, level);
				return true;
			case "end":
				// "win" sets only win, "timeup" sets only timeUp, and "fail" leaves both false.
				if(w.Length != 7 || Array.IndexOf(new string[] { "win", "timeup", "fail" }, w[1]) < 0)
				{
					return false;
				}
				scene.End(w[1] == "win", w[1] == "timeup", Int(w[2]), Int(w[3]), Int(w[4]), Int(w[5]), Int(w[6]));
				return true;
			case "wait":
				if(w.Length != 2)
				{
					return false;
				}
				scene.Wait(Float(w[1]));
				return true;
			case "click":
				return w.Length == 2 && scene.Click(w[1]);
			case "pause":
				if(w.Length != 1)
				{
					return false;
				}
				scene.pause.ShowQPause();
				return true;
			case "slide":
				if(w.Length != 3)
				{
					return false;
				}
				scene.Slide(Float(w[1]), Float(w[2]));
				return true;
		}
		return false;
	}

	static int Int(string s)
	{
		return int.Parse(s, CultureInfo.InvariantCulture);
	}

	static float Float(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static string OnOff(GameObject go)
	{
		return go.activeSelf ? "open" : "closed";
	}

	static void Print()
	{
		OverUI over = scene.over;
		PauseUI pause = scene.pause;
		// The result slider is checked before the pause slider, and the value is printed to two
		// decimals, for example 0.90.
		Console.WriteLine("  panels: result " + OnOff(over.qOver) + ", pause " + OnOff(pause.qPause) + ", play "
			+ OnOff(scene.play.qPlay) + ", rating prompt " + OnOff(scene.rate.qRate) + ", progress bar "
			+ (over.slider.gameObject.activeSelf ? over.slider.value.ToString("0.00", CultureInfo.InvariantCulture)
			: pause.slider.gameObject.activeSelf ? pause.slider.value.ToString("0.00", CultureInfo.InvariantCulture) : "closed"));
		if(over.qOver.activeSelf)
		{
			Console.WriteLine("  result: " + over.result.text + " " + over.result.color + "; kills " + over.kills.text
				+ ", head shots " + over.headShots.text + ", time " + over.time.text + ", reward " + over.reward.text
				+ (over.levelObj.activeSelf ? ", level " + over.level.text : string.Empty)
				+ "; next level button " + OnOff(over.nextLevelBtn));
			string stars = string.Empty;
			// Each active star adds "*" and each inactive one adds ".", so two of three gives
			// "**.".
			foreach(GameObject star in over.stars)
			{
				stars += star.activeSelf ? "*" : ".";
			}
			Console.WriteLine("  stars: " + (over.starBg.activeSelf ? stars : "none"));
		}
		if(pause.qPause.activeSelf)
		{
			Console.WriteLine("  pause: sensitivity " + pause.sensitivity.value.ToString("0.00", CultureInfo.InvariantCulture)
				+ " (" + pause.sensitivityValue.text + "), smoothing "
				+ pause.smoothSpeedSlider.value.ToString("0.00", CultureInfo.InvariantCulture) + " (" + pause.smoothSpeedLabel.text + ")");
		}
		Console.WriteLine("  state: " + GameR.gameState + ", time scale " + Time.timeScale + ", coins " + PlayerRManager.player.coins
			+ ", " + GameR.modeManager.curMode + " on map " + GameR.mapManager.curMapIndex + SavedLevel());
		Console.WriteLine("  scene: " + GameObject.FindGameObjectsWithTag("GANGSTER").Length + " gangsters, "
			+ GameObject.FindGameObjectsWithTag("ZOMBIE").Length + " zombies, " + GameObject.FindGameObjectsWithTag("MAP").Length
			+ " map; last loaded: " + (Application.loadedLevelName ?? "none"));
	}

	/// <summary>
	/// The current mode's saved level on the current map, and the best stars of each level up to it.
	/// </summary>
	static string SavedLevel()
	{
		ModeManagerR modes = GameR.modeManager;
		// curMapIndex holds the number from 1 that Round passed in, and the getters take it less
		// one, so map 1 reads index 0.
		int map = GameR.mapManager.curMapIndex - 1;
		int level;
		switch(modes.curMode)
		{
			case GameMode.SniperMode:
				level = modes.getSniperModeLevel(map);
				break;
			case GameMode.BreakBomb:
				level = modes.getBombBreakModeLevel(map);
				break;
			case GameMode.HostageRescue:
				level = modes.getHostageRescueModeLevel(map);
				break;
			case GameMode.ZombieMode:
				level = modes.zombieModeLevel;
				break;
			// Competitive, knife and elite rounds keep no saved level here, so nothing is added.
			default:
				return string.Empty;
		}
		string stars = string.Empty;
		// This appends one star value per level from 1 up to the saved level, and nothing when
		// that level is below 1.
		for(int l = 1; l <= level; l++)
		{
			stars += " " + modes.getStars(modes.curMode, map, l);
		}
		return ", unlocked level " + level + ", best stars by level:" + stars;
	}
}
