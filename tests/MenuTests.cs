/*
 * Tests of the main menu, the level select and the Play services sign-in screen. Each test runs a
 * fresh Game, taps buttons by texture or index and checks what is drawn, what is printed and the
 * stored settings. Restart keeps the settings file and the service's records, so it checks what
 * survives a new start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsTheMainMenu()
	{
		using (var game = new Game())
		{
			Assert.Single(Game.Drawn("texture", "menu_main"));
			// Each main-menu button is drawn exactly once.
			foreach (string button in new[] { "go", "exit", "sound_on", "leaderboard", "achievements" })
			{
				Assert.Single(Game.Drawn("button", button));
			}
		}
	}

	[Fact]
	public void SoundButtonTogglesTheVolumeAndKeepsItAfterARestart()
	{
		using (var game = new Game())
		{
			// Muting stores a volume of 0, swaps the button to sound_off and silences the click of
			// the next tap.
			game.Tap("sound_on");
			Assert.Equal(0, PlayerPrefs.GetInt("volume"));
			Assert.Single(Game.Drawn("button", "sound_off"));
			Assert.DoesNotContain("sound click", game.Tap("go"));

			// After a restart the stored volume still gives the sound_off button. Unmuting stores
			// 1 and brings the click back.
			game.Restart();
			Assert.Single(Game.Drawn("button", "sound_off"));
			game.Tap("sound_off");
			Assert.Equal(1, PlayerPrefs.GetInt("volume"));
			Assert.Single(Game.Drawn("button", "sound_on"));
			Assert.Contains("sound click", game.Tap("go"));
		}
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		using (var game = new Game())
		{
			game.Tap("exit");
			Assert.True(Engine.quit);
			// Once the exit has set Engine.quit, host commands print nothing.
			Assert.Equal("", game.Do("look"));
		}
	}

	[Fact]
	public void LevelSelectShowsEachBestScoreAndGoesBack()
	{
		using (var game = new Game())
		{
			PlayerPrefs.SetInt("level3_score", 700);
			game.Tap("go");
			Assert.Single(Game.Drawn("texture", "menu_level"));
			// Five untextured buttons are drawn: four levels and, at index 4, the way back. The
			// score labels appear in level order, so level 3's stored 700 comes third.
			Assert.Equal(5, Game.Drawn("button", "").Length);
			Assert.Equal(new[] { "\"0\"", "\"0\"", "\"700\"", "\"0\"" }, Engine.gui.Where(c => c.StartsWith("label")).Select(c => c.Split(' ')[3]));

			game.Tap("", 4);
			Assert.Single(Game.Drawn("texture", "menu_main"));
		}
	}

	[Fact]
	public void PlayServicesScreenSignsInOnceAndShowsTheViewAskedFor()
	{
		using (var game = new Game())
		{
			game.Tap("leaderboard");
			Assert.Single(Game.Drawn("texture", "google_play"));
			// Index 1 on the Play services screen goes back without signing in.
			game.Tap("", 1);
			Assert.Single(Game.Drawn("texture", "menu_main"));
			Assert.False(PlayGameServices.isSignedIn());

			game.Tap("achievements");
			// Index 0 signs in once, shows the view that was asked for and stores playservices as
			// 1. Later taps go straight to the view.
			string printed = game.Tap("", 0);
			Assert.Equal(1, Game.Count(printed, "gpg ingelogd"));
			Assert.Single(printed.Split('\n'), l => l.StartsWith("achievements:"));
			Assert.Equal(1, PlayerPrefs.GetInt("playservices"));
			Assert.Single(Game.Drawn("texture", "menu_main"));

			printed = game.Tap("leaderboard");
			Assert.Empty(Game.Drawn("texture", "google_play"));
			Assert.DoesNotContain("gpg ingelogd", printed);
			Assert.Contains("leaderboards:", printed);
		}
	}

	[Fact]
	public void SignedInBeforeSignsInAgainAfterARestartThenShowsTheView()
	{
		using (var game = new Game())
		{
			game.Tap("leaderboard");
			game.Tap("", 0);
			game.Restart();

			string printed = game.Tap("leaderboard");
			// With the sign-in stored, a restarted program signs in again first and then shows the
			// view.
			Assert.Equal(1, Game.Count(printed, "gpg ingelogd"));
			Assert.Single(printed.Split('\n'), l => l.StartsWith("leaderboards:"));
			Assert.True(printed.IndexOf("gpg ingelogd") < printed.IndexOf("leaderboards:"));
		}
	}

	[Fact]
	public void FailedSignInAndSignOutForgetTheSignIn()
	{
		using (var game = new Game())
		{
			game.Tap("leaderboard");
			game.Tap("", 0);
			PlayGameServices.signOut();
			Assert.Equal(0, PlayerPrefs.GetInt("playservices"));

			game.Tap("achievements");
			Assert.Single(Game.Drawn("texture", "google_play"));
			// Both signing out and a failed sign-in reset playservices to 0.
			Assert.Equal(1, Game.Count(game.Tap("", 0), "gpg ingelogd"));
			GPGManager.AuthenticationFailed("no network");
			Assert.Equal(0, PlayerPrefs.GetInt("playservices"));
		}
	}
}
