/*
 * Plays the game through the player as typed command lines and checks what it prints: scene loads,
 * `look` listings of objects and GUI draws, and lines that scripts print. Parallel runs are turned
 * off for the assembly, so tests run one after another. Within one test a later Play sees what an
 * earlier one saved, as in the goal test, where the menu's score adds up two runs.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the player, as typed lines (; stands for a new line).
public class GameTests
{
	/// <summary>
	/// Presses the main screen's play button, which opens the picker, then picks track 1; the run
	/// ends with scene 3 loaded, as the picker test checks.
	/// </summary>
	const string Track1 = "tap 640 100; tap 240 650";
	/// <summary>
	/// Screen pixels from the bottom left where the end screens put their back and right buttons.
	/// </summary>
	const string BackButton = "tap 100 150";
	const string RightButton = "tap 600 150";
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own player.
	/// </summary>
	Player player = new Player();

	[Fact]
	public void StartLoadsTheMenu()
	{
		string output = player.Play("look");
		// Scene 0 already loads scene 1 in the first frames, before any line is read.
		Assert.StartsWith("scene 0 loaded\nscene 1 loaded\n", output);
		Assert.Contains("play_s: sprite play_btn", output);
		// The label's top-left GUI rect shows here in bottom-left pixels against the 800-pixel
		// screen height.
		Assert.Contains("gui: label \"SCORE: 0\" [30 580 500 200]", output);
		Assert.Contains("gui: label \"lEVEL:1\"", output);
	}

	[Fact]
	public void MainScreenButtonsOpenThePickerTheStoreAndQuit()
	{
		string picker = player.Play("tap 640 100; look");
		Assert.Contains("cameras: UICamera camC", picker);
		Assert.Contains("btn1_s: sprite btn1", picker);
		Assert.Contains("quit_s: sprite back_btn", picker);
		Assert.DoesNotContain("play_s:", picker);

		string output = player.Play("tap 1000 100; tap 280 100; look");
		// Quit stops the player from reading more lines, so the last `look` never prints its
		// "cameras:" line.
		Assert.Contains("OpenURL market://search?q=pub:JalbeRex\nQuit\n", output);
		Assert.DoesNotContain("cameras:", output);
	}

	[Fact]
	public void PickerLoadsOnlyUnlockedTracksAndGoesBack()
	{
		// Track 2 at 440 650 is still locked, so no scene 4 loads; 280 100 goes back to the main
		// screen, and track 1 still loads.
		string output = player.Play("tap 640 100; tap 440 650; look; tap 280 100; look; tap 640 100; tap 240 650");
		Assert.DoesNotContain("scene 4 loaded", output);
		Assert.Contains("lock2: sprite lock", output.Split("cameras:")[1]);
		Assert.Contains("play_s: sprite play_btn", Player.LastLook(output));
		Assert.EndsWith("scene 3 loaded\n", output);
	}

	[Fact]
	public void HudShowsTimerAndLifeIconsByLivesLeft()
	{
		string start = Player.LastLook(player.Play(Track1 + "; wait 3; look"));
		// The timer counts down from 00:20, the value seen after a retry below.
		Assert.Contains("gui: label \"00:17\"", start);
		Assert.Equal(15, start.Split('\n').Count(l => l.StartsWith("gui: texture damage [")));

		// Six contacts leave three damageA icons, and a seventh leaves one damageB.
		string hurt = player.Play(Track1 + "; enter obstacle; enter obstacle; enter obstacle; enter obstacle; enter obstacle; enter obstacle; look; enter obstacle; look");
		string three = hurt.Split("cameras:")[1];
		Assert.Equal(3, three.Split('\n').Count(l => l.StartsWith("gui: texture damageA [")));
		Assert.Single(Player.LastLook(hurt).Split('\n'), l => l.StartsWith("gui: texture damageB ["));
	}

	[Fact]
	public void EightObstacleContactsEndTheRunAndBackRetries()
	{
		// Eight contacts end the run, and the end screen takes the pedal's place.
		string contacts = string.Concat(Enumerable.Repeat("; enter obstacle", 8));
		string output = player.Play(Track1 + contacts + "; look; " + BackButton + "; look");
		string ended = output.Split("cameras:")[1];
		Assert.Contains("gui: texture damageLevelBG", ended);
		Assert.DoesNotContain("front: guitexture", ended);
		Assert.Contains("scene 2 loaded\nscene 3 loaded\n", output);
		Assert.Contains("gui: label \"00:20\"", Player.LastLook(output));
	}

	[Fact]
	public void TimeOutShowsTheTimerScreenAndAsksForTheAd()
	{
		// 21 seconds is 210 frames, past the track's 20-second timer.
		string output = player.Play(Track1 + "; wait 21; look");
		Assert.Contains("gui: texture timerLevelBG", Player.LastLook(output));
		Assert.Equal(1, Player.Count(output, "AdMob: LoadInterstitialAd"));
		// With no ad server the house ad shows no banner and the game goes on.
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void GoalSavesTheScoreAndContinueAndBackGoThroughTheLoader()
	{
		// Five contacts and two seconds before the goal: two starA and one starI at the three star
		// spots, and a score of 2700.
		string output = player.Play(Track1 + "; enter obstacle; enter obstacle; enter obstacle; enter obstacle; enter obstacle; wait 2; enter goal; look; " + BackButton);
		string success = Player.LastLook(output);
		Assert.Equal(2, Player.Count(success, "gui: texture starA [270 407 93 93]") + Player.Count(success, "gui: texture starA [380 407 93 93]"));
		Assert.Contains("gui: texture starI [490 407 93 93]", success);
		Assert.Contains("gui: label \"2700\"", success);
		Assert.EndsWith("scene 2 loaded\nscene 3 loaded\n", output);

		// The right button after a goal continues to scene 4; the menu's 8700 is the 2700 kept
		// from the first run plus the second run's 6000.
		output = player.Play(Track1 + "; enter goal; " + RightButton + "; enter goal");
		Assert.Contains("scene 2 loaded\nscene 4 loaded\n", output);
		string menu = player.Play("look; tap 640 100; look");
		Assert.Contains("gui: label \"SCORE: 8700\"", menu);
		Assert.Contains("gui: label \"lEVEL:2\"", menu);
		Assert.DoesNotContain("lock2:", Player.LastLook(menu));
		Assert.Contains("lock3: sprite lock", Player.LastLook(menu));
	}

	[Fact]
	public void WheelTurnsWithinSixtyDegreesAndSteersTheCar()
	{
		// A drag from 120 184 to 165 165 turns the wheel 45 degrees, a further drag leaves it at
		// 45, a second of steering turns the car to heading 74.3, and lifting the finger shows the
		// wheel unturned.
		string output = player.Play(Track1 + "; touch Began 120 184; touch Moved 165 165; look; touch Moved 184 120; wait 1; look; touch Ended 165 165; look");
		Assert.Contains("gui: texture texture [56 56 128 128] turned 45", output.Split("cameras:")[1]);
		string held = output.Split("cameras:")[2];
		Assert.Contains("turned 45", held);
		Assert.Contains("RaceCarPlayer: renderer at (0 0 0) heading 74.3", held);
		Assert.Contains("gui: texture texture [56 56 128 128]\n", Player.LastLook(output));

		// Lifting a pedal finger leaves the wheel to the finger that holds it.
		output = player.Play(Track1 + "; touch Began 120 184 Stationary 1150 100; touch Stationary 120 184 Ended 1150 100; touch Moved 165 165; look");
		Assert.Contains("gui: texture texture [56 56 128 128] turned 45", output);
	}

	[Fact]
	public void PedalsDriveTheCarForwardAndBack()
	{
		// The pedal at 1150 100 moves the car forward along z and the one at 1000 100 moves it
		// back; the heading stays 0.
		string output = player.Play(Track1 + "; touch Stationary 1150 100; wait 1; touch Ended 1150 100; look; touch Stationary 1000 100; wait 2; touch Ended 1000 100; wait 1; look");
		Assert.Matches("RaceCarPlayer: renderer at \\(0 0 1[0-9.]*\\) heading 0", output.Split("cameras:")[1]);
		Assert.Matches("RaceCarPlayer: renderer at \\(0 0 -[0-9.]*\\) heading 0", Player.LastLook(output));
	}

	[Fact]
	public void CameraButtonMovesOnOneCameraAPress()
	{
		// A press is one Began touch and one frame; two presses go from cam1 to cam3, and four
		// bring it back to cam1.
		string press = "; touch Began 1200 700; wait 0.1";
		Assert.Contains("cameras: cam3", player.Play(Track1 + press + press + "; look"));
		Assert.Contains("cameras: cam1", player.Play(Track1 + press + press + press + press + "; look"));
	}

	[Fact]
	public void MarkerContactHidesTheMarkerAndItsSign()
	{
		string output = player.Play(Track1 + "; enter marker; look");
		// The marker is still listed by its collider, while the sign's line is gone.
		Assert.Contains("marker: collider", output);
		Assert.DoesNotContain("markerSign:", output);
	}

	[Fact]
	public void TrackObjectsAreSetUpByTheirScripts()
	{
		string look = Player.LastLook(player.Play(Track1 + "; look"));
		// On a 960x600 screen the front pedal drops from 140x200 to 70x100 pixels.
		Assert.Contains("friction 0.6 0.6 0.6 0.6", look);
		Assert.Contains("steerArea: guitexture steerArea [0 0 544 800]", look);
		Assert.Contains("front: guitexture front [1100 40 140 200]", look);

		look = Player.LastLook(player.Play("screen 960 600; " + Track1 + "; wait 1; look"));
		Assert.Contains("front: guitexture front [550 20 70 100]", look);
	}

	[Fact]
	public void TwinTouchLogsTheTouchCountForEachTouch()
	{
		string output = player.Play(Track1 + "; touch Stationary 600 400 Stationary 700 400");
		// The count 2 is printed once for each of the two touches.
		Assert.Equal(2, Player.Count(output, "2"));
	}

	[Fact]
	public void HouseAdShowsTheBannerAndOpensOnlyWebLinks()
	{
		// The house ad opens an https link and does not open an ftp one.
		Assert.Contains("OpenURL https://ads.test/landing\n", WithAdServer("https://ads.test/landing"));
		Assert.DoesNotContain("OpenURL", WithAdServer("ftp://ads.test/landing"));
	}

	string WithAdServer(string link)
	{
		// Binding port 0 makes the system choose a free port; it is read and given up so the ad
		// server can take it.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		// The ad server gets the port and the link on its command line, with the player's prefs.
		using (var server = Player.Start("adserver.dll", port + " " + link, null, player.prefs))
		{
			// The server answers until it is killed, so the finally block kills it even when an
			// assertion fails.
			try
			{
				// Reading its first line makes sure it listens before the game asks for the ad.
				Assert.StartsWith("ad server listening", server.StandardOutput.ReadLine());
				// The address goes to WWW as its proxy, and 1000 450 clicks the banner.
				string output = player.Play(Track1 + "; wait 21; look; tap 1000 450", "http://127.0.0.1:" + port);
				Assert.Contains("banner: uitexture 300x250", Player.LastLook(output));
				return output;
			}
			finally { server.Kill(); }
		}
	}

	[Fact]
	public void MenuAfterAFailedRunAnimatesItsBackground()
	{
		// After a timeout the right button goes to the menu, and two looks one frame apart must
		// show the Intro object differently.
		string output = player.Play(Track1 + "; wait 21; " + RightButton + "; look; wait 0.1; look");
		string[] looks = output.Split("cameras:");
		string before = looks[1].Split('\n').First(l => l.StartsWith("Intro:"));
		Assert.NotEqual(before, looks[2].Split('\n').First(l => l.StartsWith("Intro:")));
	}
}
