/*
 * Runs the built game as its own dotnet process for each scenario, in a fresh temporary folder
 * that holds its PlayerPrefs.txt, sends commands on standard input and checks the printed lines.
 * Prefs writes saved data before a run and reads it after. Two runs in one test share the folder,
 * so state saved by the first reaches the second. Tests run one at a time; one also calls
 * Program.Main inside the test process, where engine statics are shared.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as its user does: starts the example in a folder of its own, where PlayerPrefs.txt
/// lives, types the commands and reads what it prints.
/// </summary>
public class Play : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own folder.
	/// </summary>
	private readonly string folder = Directory.CreateTempSubdirectory("game").FullName;

	public void Dispose()
	{
		Directory.Delete(this.folder, true);
	}

	private string[] Run(string args, params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll") + " " + args)
		{
			WorkingDirectory = this.folder,
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using Process game = Process.Start(start);
		// The last command ends with a newline too, and closing input ends Main's read loop, so
		// the game exits.
		game.StandardInput.Write(string.Join("\n", commands) + "\n");
		game.StandardInput.Close();
		// Output is read to its end before waiting, so a full output pipe cannot stall the game.
		string output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	private string Prefs
	{
		get
		{
			// Throws when the game has not written the file yet.
			return File.ReadAllText(Path.Combine(this.folder, "PlayerPrefs.txt"));
		}
		set
		{
			File.WriteAllText(Path.Combine(this.folder, "PlayerPrefs.txt"), value);
		}
	}

	private static int Count(string[] output, string line)
	{
		return output.Count((string printed) => printed == line);
	}

	[Fact]
	public void SignsInByItselfOnTheFirstLaunchOnly()
	{
		// With no file at first, sign-in comes by itself. The second run reuses the folder and its
		// saved prefs, and there "signed in" comes with the click at 260, 380, inside the
		// achievements button drawn at (216, 331.2, 104, 124.8).
		Assert.Equal(new[] { "level 0 loaded", "signed in" }, this.Run("0", "wait 0.1").Take(2));
		Assert.Equal(new[] { "level 0 loaded", "signed in", "achievements shown" }, this.Run("0", "wait 0.1", "click 260 380", "wait 0.1").Take(3));
	}

	[Fact]
	public void ReportsEachSavedAchievementOnce()
	{
		string[] saved = { "level1", "level2", "level3", "level4", "level5", "level6", "level7", "total coins take", "50 percent feul", "two_second_airtime", "five_seconds_airtime", "20_feul_tanks", "50_feul_tanks" };
		this.Prefs = string.Join("\n", saved.Select((string stat) => stat + "=1"));
		string[] output = this.Run("0", "wait 0.2");
		foreach (string id in new[] { "level1AID", "level7AID", "allCoinsAID", "fuel50pcAID", "airTime2secAID", "airTime4secAID", "fuelTanks20AID", "fuelTanks50AID" })
		{
			Assert.Equal(1, Count(output, "achievement " + id));
		}
		// One report per saved stat, thirteen in all, each once.
		Assert.Equal(13, output.Count((string printed) => printed.StartsWith("achievement ")));
		Assert.DoesNotContain("achievement level8AID", output);
		// A second run in the same folder reports none, even with the achievements button clicked.
		Assert.DoesNotContain(this.Run("0", "click 260 380", "wait 0.2"), (string printed) => printed.StartsWith("achievement "));
	}

	[Fact]
	public void PostsTheSavedStatsOnceAMenuLoad()
	{
		this.Prefs = "bestscore=1234\ntotaljumps=7\ntotal_x_distance=900";
		string[] output = this.Run("0", "wait 0.2");
		Assert.Equal(6, output.Count((string printed) => printed.StartsWith("score ")));
		Assert.Contains("score 123 to bestScoreLID", output);
		Assert.Contains("score 7 to airTimeCountLID", output);
		Assert.Contains("score 900 to maxDistanceLID", output);
	}

	[Fact]
	public void MenuDrawsItsScreenAndTheLeaderboardsButtonSignsIn()
	{
		// OnceOnly is saved as after a first launch, so the sign-in seen comes from the
		// leaderboard click at 560, 380.
		this.Prefs = "OnceOnly=1";
		string[] output = this.Run("0", "show", "click 560 380", "wait 0.1");
		Assert.Equal(new[] { "draw background at (0.0, 0.0, 800.0, 480.0)", "draw achievements at (216.0, 331.2, 104.0, 124.8)", "draw title at (16.0, 43.2, 320.0, 144.0)", "draw leaderboard at (512.0, 331.2, 104.0, 124.8)" }, output.Skip(1).Take(4));
		Assert.Equal(new[] { "signed in", "leaderboards shown" }, output.Skip(6).Take(2));
	}

	[Fact]
	public void KeysDriveTiltAndBrakeThroughTheWheels()
	{
		// A rigidbody keeps every torque with no damping, so each printed spin is a running sum of
		// torque/60 per frame. The brake zeroes the wheels, but the tilt torque still adds to the
		// car's body. The front wheel touches the ground throughout, so frontdust stays active and
		// only its emitter changes.
		string[] output = this.Run("1", "hit frontwheel ground", "down W", "down A", "wait 0.5", "show", "up W", "up A", "down Space", "wait 0.5", "show", "up Space", "down S", "down D", "wait 0.5", "show", "up D", "wait 0.5", "show");
		Assert.Equal(new[] { "car active x 0 spin 1.5", "car active x 0 spin 1.55", "car active x 0 spin 1.05", "car active x 0 spin 1.03" }, output.Where((string printed) => printed.StartsWith("car ")));
		Assert.Equal(new[] { "backwheel active x 0 spin 25", "backwheel active x 0 spin 0", "backwheel active x 0 spin -25", "backwheel active x 0 spin -50.83" }, output.Where((string printed) => printed.StartsWith("backwheel ")));
		Assert.Equal(new[] { "frontdust active x 0 emits", "frontdust active x 0 still", "frontdust active x 0 emits", "frontdust active x 0 emits" }, output.Where((string printed) => printed.StartsWith("frontdust ")));
		Assert.Equal(3, Count(output, "sound engine"));
	}

	[Fact]
	public void TouchAndTiltDriveOnAndroid()
	{
		// The point 700, 50 lies in the right pedal, 400, 300 in neither, and 50, 50 in the left.
		string[] output = this.Run("1 android", "tilt 0.5", "touch 700 50", "wait 0.5", "show", "lift", "touch 400 300", "wait 0.5", "show", "lift", "touch 50 50", "wait 0.5", "show");
		Assert.Equal(new[] { "backwheel active x 0 spin 0.5", "backwheel active x 0 spin 0.52", "backwheel active x 0 spin 0.02" }, output.Where((string printed) => printed.StartsWith("backwheel ")));
		Assert.Contains("car active x 0 spin 0.45", output);
	}

	[Fact]
	public void WheelDustShowsOnlyWhileTheWheelTouchesTheMountain()
	{
		// The crate is not tagged mountain, so the front wheel's touch with it never shows its
		// dust.
		string[] output = this.Run("1", "hit backwheel ground", "hit frontwheel crate", "wait 0.1", "show", "leave backwheel ground", "wait 0.1", "show");
		Assert.Equal(new[] { "backdust active x 0", "backdust inactive x 0" }, output.Where((string printed) => printed.StartsWith("backdust ")));
		Assert.DoesNotContain("frontdust active x 0 still", output);
	}

	[Fact]
	public void LevelStartAndPickupsPlayTheirSounds()
	{
		string[] output = this.Run("1", "wait 0.5", "enter car coin1", "wait 0.1", "enter car fuel2", "show");
		Assert.Equal(new[] { "sound engine", "sound engine_start_sound", "sound engine", "sound coins", "sound engine", "sound feul_sound" }, output.Where((string printed) => printed.StartsWith("sound ")));
		Assert.Contains("coin1 inactive x 0", output);
		Assert.Contains("fuel2 inactive x 0", output);
	}

	[Fact]
	public void FuelRunsLowAndATankFillsIt()
	{
		// After 11.5 s of the 15 s tank the gauge draws its low bar; the tank refills it before
		// the next draw.
		string[] output = this.Run("1", "wait 11.5", "show", "enter car fuel1", "show");
		Assert.Contains("draw fuel low at (780.0, 24.0, -35.4, 38.4)", output);
		Assert.Contains("draw fuel at (780.0, 24.0, -152.2, 38.4)", output);
	}

	[Fact]
	public void EmptyFuelEndsTheRunAsGameOverButNotWhilePaused()
	{
		Assert.Contains("draw gameoverBG at (168.0, 24.0, 480.0, 432.0)", this.Run("1", "wait 15.1", "show"));
		// Paused at 20, 60, the run waits 20 s, longer than a full tank, then resumes at 290, 360;
		// time stood still, so the gauge is nearly full.
		string[] paused = this.Run("1", "click 20 60", "wait 20", "click 290 360", "wait 0.1", "show");
		Assert.DoesNotContain("draw gameoverBG at (168.0, 24.0, 480.0, 432.0)", paused);
		Assert.Contains("draw fuel at (780.0, 24.0, -151.2, 38.4)", paused);
	}

	[Fact]
	public void FinishingWithMoreThanTwoThirdsOfTheFuelSavesIt()
	{
		this.Prefs = string.Empty;
		// The two runs reach the finish 0.2 s apart, on either side of the two-thirds mark.
		this.Run("1", "wait 4.8", "enter car finishline", "wait 1.1");
		Assert.DoesNotContain("50 percent feul", this.Prefs);
		this.Run("1", "wait 4.6", "enter car finishline", "wait 1.1");
		Assert.Contains("50 percent feul=1", this.Prefs);
	}

	[Fact]
	public void ProgressBarGrowsTowardTheFinishLine()
	{
		// x 500 is half of the 1000 from the car's start to the finish line that Load places; only
		// the second show prints a progress bar.
		string[] output = this.Run("1", "show", "move car 500", "show");
		Assert.Equal(new[] { "draw progress at (14.0, 33.6, 108.0, 7.7)" }, output.Where((string printed) => printed.StartsWith("draw progress at")));
	}

	[Fact]
	public void PauseStopsTimeAndShowsTheInterstitialOnceALevel()
	{
		// While paused, rightkey hides; the later clicks reload level 1 and then open the menu, as
		// the printed level lines show.
		string[] output = this.Run("1", "click 20 60", "show", "click 290 360", "show", "down Escape", "wait 0.1", "click 410 360", "wait 0.1", "click 20 60", "wait 0.1", "click 530 360", "wait 0.1");
		Assert.Equal(new[] { "rightkey inactive x 0", "rightkey active x 0" }, output.Where((string printed) => printed.StartsWith("rightkey ")));
		Assert.Contains("draw pauseBG at (168.0, 24.0, 480.0, 432.0)", output);
		Assert.Equal(2, Count(output, "interstitial shown"));
		Assert.Equal(new[] { "level 1 loaded", "level 1 loaded", "level 0 loaded" }, output.Where((string printed) => printed.StartsWith("level ")));
		// Time is not printed, so this case plays the same way inside the test's own process.
		Directory.SetCurrentDirectory(this.folder);
		// Main reads these lines until the string ends and then returns, leaving level 1 for the
		// menu through the pause screen.
		Console.SetIn(new StringReader("click 20 60\nwait 0.1\nclick 530 360\nwait 0.1\n"));
		Program.Main(new[] { "1" });
		// Statics outlive Main in this process, so timeScale can be read after leaving from a
		// pause.
		Assert.Equal(1f, UnityEngine.Time.timeScale);
	}

	[Fact]
	public void FinishScreenRevealsTheStatsThenLeadsToTheNextLevel()
	{
		this.Prefs = "bestscore=1234";
		// The finish screen counts its digits out with a sound for each; the second finish, on
		// level 2, shows the next button again.
		string[] output = this.Run("1", "enter car finishline", "wait 0.9", "show", "wait 0.2", "show", "wait 2.2", "show", "click 290 360", "wait 0.1", "enter car finishline", "wait 3.3", "show");
		Assert.Equal(2, Count(output, "draw next at (240.0, 314.4, 104.0, 105.6)"));
		Assert.Equal(3, Count(output, "draw finishBG at (168.0, 24.0, 480.0, 432.0)"));
		Assert.Contains("draw <color=black><size=35>1234</size></color> at (440.0, 129.6, 8000.0, 4800.0)", output);
		Assert.Contains("level 2 loaded", output);
		Assert.Equal(10, Count(output, "sound display_digits"));
		Assert.Equal(2, Count(output, "interstitial shown"));
	}

	[Fact]
	public void CrashPlaysOnceStopsTheFuelGaugeAndEndsInGameOver()
	{
		// The head hitting the ground plays the crash once and freezes the gauge, so two later
		// shows draw the same fuel; game over follows, and 350, 360 reloads level 1.
		string[] output = this.Run("1", "wait 0.5", "hit head ground", "wait 0.5", "show", "wait 0.4", "show", "wait 0.2", "show", "wait 2.2", "click 350 360", "wait 0.1");
		Assert.Equal(1, Count(output, "sound crashed_sound"));
		Assert.Equal(2, Count(output, "draw fuel at (780.0, 24.0, -147.3, 38.4)"));
		Assert.Equal(1, Count(output, "draw gameoverBG at (168.0, 24.0, 480.0, 432.0)"));
		Assert.Equal(5, Count(output, "sound display_digits"));
		Assert.Equal(2, Count(output, "level 1 loaded"));
	}

	[Fact]
	public void CrateLogsWhatStartsTouchingIt()
	{
		// Only the Enter message prints the other object's name; the 30 frames of Stay print
		// nothing.
		Assert.Equal(1, Count(this.Run("1", "hit crate car", "wait 0.5"), "car"));
	}
}
