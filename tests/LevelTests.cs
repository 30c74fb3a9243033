/*
 * Tests of level play, run through the Game helper. Each test builds a fresh Game with its own
 * settings file and a reset engine. It then taps buttons found by texture and index among the last
 * frame's recorded GUI calls, and moves time on with "wait" host commands of 0.03 s per frame. It
 * checks cars found by their names, positions in board units, light colours, scores, printed lines
 * and stored PlayerPrefs values. The engine, PlayerPrefs and the sign-in service are static and
 * shared, so these tests only hold because the assembly turns off parallel test runs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void TappingALevelShowsTheLoadingScreenThenTheLevel()
	{
		using (var game = new Game())
		{
			game.Tap("go");
			// Index 1 among the untextured level-select buttons is level 2. The loading screen is
			// already drawn after the tap, and one further 0.03 s frame builds the level.
			string printed = game.Tap("", 1);
			Assert.Single(Game.Drawn("texture", "menu_loading"));
			printed += game.Do("wait 0.03");
			TrafficGame level = game.app.trafficGame;
			Assert.Equal(2, level.levelNummer);
			Assert.Equal("level2", ((SpriteRenderer)level.achtergrondObject.GetComponent(typeof(SpriteRenderer))).sprite.name);
			Assert.Equal(new[] { StoplichtKleur.Rood, StoplichtKleur.Rood }, level.stoplichten.Select(s => s.stoplichtKleur));
			// The two untextured buttons are the tap areas of the two lights, which both start
			// red.
			Assert.Equal(2, Game.Drawn("button", "").Length);
			Assert.Equal(9, GameObject.FindGameObjectsWithTag("wegpunt").Length);
			Assert.Equal(2, GameObject.FindGameObjectsWithTag("spawner").Length);
			// Count matches whole lines only, so the banner request must be printed exactly once
			// as a line of its own.
			Assert.Equal(1, Game.Count(printed, "banner 728x90 BottomCenter"));
		}
	}

	[Fact]
	public void AScreenSmallerThan1024x600GetsThePhoneBanner()
	{
		using (var game = new Game(800, 480))
		{
			game.Tap("go");
			// The output of the tap and of the first frame are joined, so the phone banner is
			// found whichever of the two prints it.
			Assert.Contains("banner 320x50 BottomCenter", game.Tap("", 0) + game.Do("wait 0.03"));
		}
	}

	[Fact]
	public void CarsArriveOnTimeBeyondTheEdgeAndQueueAtTheRedLight()
	{
		using (var game = new Game())
		{
			// Five seconds pass in the main menu first. The first car still arrives at a level
			// time of 3 to 3.1 s, so time before the level does not count.
			game.Do("wait 5");
			TrafficGame level = game.Level(1);
			game.Until(() => Game.Car("deelnemer 1.0") != null, 4);
			Assert.InRange(level.gameTijd, 3, 3.1);
			Deelnemer first = Game.Car("deelnemer 1.0");
			// The car appears left of the board, at an x between -300 and -280, and on road 1's
			// line y = 800.
			Assert.InRange(game.Board(first).x, -300, -280);
			Assert.Equal(800, game.Board(first).y, 2);
			// Names read "deelnemer" plus road and index from 0, so road 2's first car is not
			// there yet.
			Assert.Null(Game.Car("deelnemer 2.0"));

			// The loop waits until road 1's second car has stopped behind the first at the red
			// light. The budget of 40 allows at most 1200 frames.
			game.Until(() => Game.Car("deelnemer 1.1") != null && Game.Car("deelnemer 1.1").rigidbody2D.velocity.x == 0, 40);
			Deelnemer second = Game.Car("deelnemer 1.1");
			Assert.Equal(0, first.rigidbody2D.velocity.x);
			Assert.InRange(game.Board(first).x + 77, 1280, 1300);
			// Queued cars keep a gap of 150 to 250 board units.
			Assert.InRange(game.Board(first).x - game.Board(second).x, 150, 250);
			// Road 2's first car stands exactly at (1400, 605) and does not move while its light
			// is red.
			Assert.Equal(new Vector2(1400, 605), game.Board(Game.Car("deelnemer 2.0")));
			// A Poisson draw with a mean of 0 gives 0.
			Assert.Equal(0, HandigeFuncties.PoissonRandomNumber(0));
		}
		using (var game = new Game())
		{
			// The fourth car queuing on level 2's road 2 stops with its front point on waypoint 2.1.
			game.Level(2);
			// Road 2 of level 2 runs along y, so stopping is read from the y velocity.
			game.Until(() => Game.Car("deelnemer 2.3") != null && Game.Car("deelnemer 2.3").rigidbody2D.velocity.y == 0, 60);
			Deelnemer fourth = Game.Car("deelnemer 2.3");
			Assert.InRange(game.Board(fourth.transform.Find("punt_voor")).y, 1326, 1346);
			Assert.InRange(game.Board(fourth).y - game.Board(Game.Car("deelnemer 2.2")).y, 200, 250);
		}
	}

	[Fact]
	public void ACarSignalsTurnsAtTheCornerAndSnapsOntoTheNextLeg()
	{
		using (var game = new Game())
		{
			game.Level(1);
			// Only light 1 is turned green, which lets road 2's first car drive on to its corner.
			game.Tap("", 1);
			game.Until(() => Game.Car("deelnemer 2.0") != null && Game.Car("deelnemer 2.0").animator.lastTrigger == "KnipperLinks", 20);
			Deelnemer car = Game.Car("deelnemer 2.0");
			// While the car signals, it still points at 270 degrees, driving down the board with y
			// growing.
			Assert.Equal(270, car.transform.eulerAngles.z);
			Assert.InRange(game.Board(car).y, 900, 1000);

			// The first loop waits for the turn to start and the second for it to end.
			game.Until(() => car.rigidbody2D.angularVelocity > 0, 2);
			game.Until(() => car.rigidbody2D.angularVelocity == 0, 2);
			Assert.Equal(0, car.transform.eulerAngles.z);
			// After the turn the car points at 0 degrees and sits exactly on y = 1200. Half a
			// second later y is unchanged while x has passed 1600, so it drives straight along the
			// new leg.
			Assert.Equal(1200, game.Board(car).y, 2);
			Assert.Equal("KnipperNiet", car.animator.lastTrigger);
			game.Do("wait 0.5");
			Assert.Equal(1200, game.Board(car).y, 2);
			Assert.True(game.Board(car).x > 1600);
		}
	}

	[Fact]
	public void TappingALightTurnsItGreenOrRedAndCarsGoOrStop()
	{
		using (var game = new Game())
		{
			TrafficGame level = game.Level(1);
			// Ten seconds of red lights leave road 1's first car standing in the queue.
			game.Do("wait 10");
			Deelnemer car = Game.Car("deelnemer 1.0");
			float stopped = game.Board(car).x;

			// Tapping light 0 plays the click and turns it green. Within 0.5 s the car is more
			// than 100 units further along.
			Assert.Contains("sound click", game.Tap("", 0));
			Assert.Equal(StoplichtKleur.Groen, level.stoplichten[0].stoplichtKleur);
			Assert.Equal("Opgroen", level.stoplichten[0].animator.lastTrigger);
			game.Do("wait 0.5");
			Assert.True(game.Board(car).x > stopped + 100);

			game.Tap("", 0);
			Assert.Equal(StoplichtKleur.Rood, level.stoplichten[0].stoplichtKleur);
			Assert.Equal("Oprood", level.stoplichten[0].animator.lastTrigger);
			// Switching light 0 leaves road 2's waiting car exactly where it was.
			Assert.Equal(new Vector2(1400, 605), game.Board(Game.Car("deelnemer 2.0")));
		}
	}

	[Fact]
	public void WaitingCarsGrowImpatientThenAngryThenRunTheRedLightFuriousAndScoreNothing()
	{
		using (var game = new Game())
		{
			TrafficGame level = game.Level(1);
			// Light 1 is turned green, so only road 1's car waits at a red light.
			game.Tap("", 1);
			game.Do("wait 10");
			Deelnemer car = Game.Car("deelnemer 1.0");
			Animator smiley = (Animator)car.transform.Find("smiley").GetComponent(typeof(Animator));

			game.Until(() => car.deelnemerStatus != DeelnemerStatus.Blij, 15);
			Assert.Equal(DeelnemerStatus.Ongeduldig, car.deelnemerStatus);
			Assert.Equal("IsOngeduldig", smiley.lastTrigger);
			// The car becomes impatient once it has waited 10 to 10.1 s.
			Assert.InRange(car.wachttijd, 10, 10.1);

			string printed = game.Until(() => car.deelnemerStatus != DeelnemerStatus.Ongeduldig, 15);
			Assert.Equal(DeelnemerStatus.Boos, car.deelnemerStatus);
			Assert.Contains("sound boos", printed);

			printed = game.Until(() => car.deelnemerStatus != DeelnemerStatus.Boos, 40);
			Assert.Equal(DeelnemerStatus.Woedend, car.deelnemerStatus);
			Assert.Contains("sound woedend", printed);
			// Light 0 is still red when the car turns furious, so the moves that follow are the
			// car running the red light.
			Assert.True(car.wachttijd >= car.tijdWoedend);
			Assert.Equal(StoplichtKleur.Rood, level.stoplichten[0].stoplichtKleur);

			game.Until(() => game.Board(car).x > 1600, 3);
			Assert.Equal(DeelnemerStatus.Woedend, car.deelnemerStatus);
			game.Until(() => game.Board(car).x > 2728, 6);
			Assert.Equal(DeelnemerStatus.Woedend, car.deelnemerStatus);
			// Past x = 2728 the car's smiley object is gone, and one second later the car itself
			// is gone.
			Assert.Null(GameObject.Find("smiley: deelnemer 1.0"));
			game.Do("wait 1");
			Assert.Null(Game.Car("deelnemer 1.0"));
		}
	}

	[Fact]
	public void ACarThatHasPassedTheLightCalmsDown()
	{
		using (var game = new Game())
		{
			game.Level(1);
			// After 30 s at the red light, road 1's first car is angry.
			game.Do("wait 30");
			Deelnemer car = Game.Car("deelnemer 1.0");
			Assert.Equal(DeelnemerStatus.Boos, car.deelnemerStatus);

			game.Tap("", 0);
			string printed = game.Until(() => car.deelnemerStatus != DeelnemerStatus.Boos, 2);
			Assert.Equal(DeelnemerStatus.Blij, car.deelnemerStatus);
			// Once the light turns green, the car is happy again within 2 s. Its waiting time is
			// back to 0 and it is past x = 1300.
			Assert.Equal(0, car.wachttijd);
			Assert.Contains("sound blij", printed);
			Assert.True(game.Board(car).x > 1300);
		}
	}

	[Fact]
	public void ACarReachingItsExitScoresFiveTimesItsPoints()
	{
		using (var game = new Game())
		{
			TrafficGame level = game.Level(1);
			game.Tap("", 0);
			Deelnemer car = null;
			game.Until(() => (car = Game.Car("deelnemer 1.0")) != null, 4);
			string printed = game.Until(() => level.score > 0, 15);
			// One arrival adds 50, which is 5 times the 10 that VerhoogScore is called with in the
			// combo tests.
			Assert.Equal(50, level.score);
			Assert.Contains("sound point", printed);
			Assert.Equal(DeelnemerStatus.Aangekomen, car.deelnemerStatus);
			// When the score is counted, the smiley is still there. The car and the smiley are
			// both removed within the next second.
			Assert.NotNull(GameObject.Find("smiley: deelnemer 1.0"));
			Assert.Single(Game.Drawn("label", "\"50\""));
			game.Do("wait 1");
			Assert.Null(Game.Car("deelnemer 1.0"));
			Assert.Null(GameObject.Find("smiley: deelnemer 1.0"));
		}
	}

	[Fact]
	public void ScoresWithinASecondMakeACombo()
	{
		using (var game = new Game())
		{
			TrafficGame level = game.Level(1);
			// More than a second passes before the first score. The scores then run 50 for the
			// first, 55 for the second within a second, and 60 for the third, giving 105 and then
			// 165. After a pause of a second a score adds only 50 again (215), and the streak is
			// back to 1. Its two extra scores count as 2 combos.
			game.Do("wait 1.1");
			level.VerhoogScore(10);
			game.Do("wait 0.5");
			level.VerhoogScore(10);
			Assert.Equal(105, level.score);
			game.Do("wait 0.03");
			Assert.Single(Game.Drawn("texture", "tekst_combo"));
			level.VerhoogScore(10);
			Assert.Equal(165, level.score);
			game.Do("wait 0.03");
			Assert.Single(Game.Drawn("texture", "tekst_multi"));

			game.Do("wait 1");
			level.VerhoogScore(10);
			Assert.Equal(215, level.score);
			Assert.Equal(1, level.comboAantal);
			Assert.Equal(2, level.aantalCombos);
		}
	}

	[Fact]
	public void TheSeventhScoreInARowIsAHappyComboThatCalmsEveryCar()
	{
		using (var game = new Game())
		{
			TrafficGame level = game.Level(1);
			// Twenty seconds of waiting make road 1's first car impatient.
			game.Do("wait 20");
			Deelnemer car = Game.Car("deelnemer 1.0");
			Assert.Equal(DeelnemerStatus.Ongeduldig, car.deelnemerStatus);
			for (int i = 0; i < 6; i++)
			{
				level.VerhoogScore(10);
			}
			Assert.Equal(DeelnemerStatus.Ongeduldig, car.deelnemerStatus);
			level.VerhoogScore(10);
			// The nth score in a row adds 50 + 5 × (n - 1). Seven in a row give 7 × 50 + 5 × 21 =
			// 455. Only the seventh calms the waiting car and resets its waiting time to 0.
			Assert.Equal(7 * 50 + 5 * (1 + 2 + 3 + 4 + 5 + 6), level.score);
			Assert.Equal(1, level.aantalHappyCombos);
			Assert.Equal(DeelnemerStatus.Blij, car.deelnemerStatus);
			Assert.Equal(0, car.wachttijd);
			game.Do("wait 0.03");
			Assert.Single(Game.Drawn("texture", "tekst_happy"));
		}
	}

	[Fact]
	public void EveryThirtySecondsOfPlayTheRoadsGetHarderAndTheBannerIsRenewed()
	{
		using (var game = new Game())
		{
			TrafficGame level = game.Level(1);
			// The roads get harder after 30 s of level time, not at 29.9 s.
			Assert.DoesNotContain("meer aankomsten", game.Do("wait 29.9"));
			Deelnemer car = Game.Car("deelnemer 1.0");
			float ongeduldig = car.tijdOngeduldig, woedend = car.tijdWoedend, snelheid = car.basisSnelheid;

			string printed = game.Do("wait 0.2");
			Assert.Contains("meer aankomsten", printed);
			// Carriage returns are stripped, so the old banner's removal followed directly by the
			// new banner's request matches on any line ending.
			Assert.Contains("banner removed\nbanner 728x90 BottomCenter", printed.Replace("\r", ""));
			// wegen is indexed by road number from 1. Road 1's factor becomes 1.04, so its 6 cars
			// per minute become 6.24. Its car's waiting limits shrink by that factor, so an
			// impatience limit of 10 s would become about 9.62 s, and its base speed grows by the
			// same factor.
			Assert.Equal(1.04f, level.wegen[1].moeilijkheidsfactor);
			Assert.Equal(6 * 1.04f, level.wegen[1].autoPerMinuut, 4);
			Assert.Equal(ongeduldig / 1.04f, car.tijdOngeduldig, 4);
			Assert.Equal(woedend / 1.04f, car.tijdWoedend, 4);
			Assert.Equal(snelheid * 1.04f, car.basisSnelheid, 4);
		}
	}

	[Fact]
	public void ACrashEndsTheGameAndFiveSecondsLaterTheResultsAreStored()
	{
		using (var game = new Game())
		{
			// The stored combo count starts at 4. The two scores within a second add one combo and
			// give 50 + 55 = 105.
			PlayerPrefs.SetInt("aantal_combos", 4);
			TrafficGame level = game.Level(1);
			game.Do("wait 1.1");
			level.VerhoogScore(10);
			level.VerhoogScore(10);
			string printed = game.Crash();
			printed += game.Do("wait 0.03");
			Assert.Contains("GAME OVER: ", printed);
			Assert.Contains("sound crash", printed);
			Assert.NotNull(GameObject.Find("rook"));
			// 105 beats the stored best of 0, so "High score" is shown.
			Assert.Single(Game.Drawn("label", "\"High score\""));
			Deelnemer[] cars = GameObject.FindGameObjectsWithTag("deelnemer").Select(g => (Deelnemer)g.GetComponent("Deelnemer")).ToArray();
			Assert.NotEmpty(cars);
			Assert.All(cars, c => Assert.Equal(DeelnemerStatus.Gecrasht, c.deelnemerStatus));
			Vector2[] positions = cars.Select(game.Board).ToArray();
			game.Do("wait 4.8");
			// After the crash every car stays where it was for 4.8 s, and nothing is stored yet.
			Assert.Equal(positions, cars.Select(game.Board));
			Assert.Equal(0, PlayerPrefs.GetInt("aantal_games"));

			// About 5.1 s after game over, the level select returns and the cars are removed. The
			// score, a game count of 1 and a combo count of 4 + 1 = 5 are then stored.
			game.Do("wait 0.3");
			Assert.Single(Game.Drawn("texture", "menu_level"));
			Assert.Empty(GameObject.FindGameObjectsWithTag("deelnemer"));
			Assert.Equal(105, PlayerPrefs.GetInt("level1_score"));
			Assert.Equal(1, PlayerPrefs.GetInt("aantal_games"));
			Assert.Equal(5, PlayerPrefs.GetInt("aantal_combos"));
			Assert.Single(Game.Drawn("label", "\"105\""));
		}
		using (var game = new Game())
		{
			// Car 2.3 drives into the rear half of car 1.4 while its following-distance point lies on 1.4's rear.
			TrafficGame level = game.Level(1);
			// Road 1 gets green first. After 14 s road 2 gets green too, so its cars cross into
			// road 1's line.
			game.Tap("", 0);
			game.Do("wait 14");
			game.Tap("", 1);
			Assert.Contains("GAME OVER: deelnemer 2.3 raakt deelnemer 1.4", game.Until(() => level.gameOver, 45));
		}
	}

	[Fact]
	public void ALowerScoreLeavesTheBestScoreAndItsConfirmation()
	{
		using (var game = new Game())
		{
			PlayerPrefs.SetInt("level1_score", 3000);
			PlayerPrefs.SetInt("level1_leaderboard", 1);
			TrafficGame level = game.Level(1);
			// A single VerhoogScore(500) scores 2500. That is below the stored 3000, so "Game
			// over" is shown instead of "High score".
			level.VerhoogScore(500);
			game.Crash();
			game.Do("wait 0.03");
			Assert.Single(Game.Drawn("label", "\"Game over\""));
			game.Do("wait 5.1");
			// The best score and its confirmation flag stay as they were, and the game is counted
			// as one that reached 2500.
			Assert.Equal(3000, PlayerPrefs.GetInt("level1_score"));
			Assert.Equal(1, PlayerPrefs.GetInt("level1_leaderboard"));
			Assert.Equal(1, PlayerPrefs.GetInt("aantal_games_2500"));
		}
	}

	[Fact]
	public void PauseStopsTheGameResumeGoesOnAndLeavingStoresTheScore()
	{
		using (var game = new Game())
		{
			TrafficGame level = game.Level(1);
			game.Do("wait 5");
			Deelnemer car = Game.Car("deelnemer 1.0");
			// The menu button pauses the game. For 2 s the car and the level clock stand still.
			game.Tap("menu");
			Assert.Single(Game.Drawn("texture", "Quit_game"));
			Vector2 position = game.Board(car);
			float tijd = level.gameTijd;
			game.Do("wait 2");
			Assert.Equal(position, game.Board(car));
			Assert.Equal(tijd, level.gameTijd);

			// Index 1 in the pause menu resumes, and both the car and the level time move on.
			game.Tap("", 1);
			game.Do("wait 0.5");
			Assert.True(game.Board(car).x > position.x + 100);
			Assert.True(level.gameTijd > tijd);

			level.VerhoogScore(20);
			game.Tap("menu");
			// Index 0 leaves the level. The time scale is 1 again, and the score of 20 × 5 = 100
			// and one game are stored at once, with no five-second wait.
			game.Tap("", 0);
			Assert.Equal(1f, Time.timeScale);
			Assert.Single(Game.Drawn("texture", "menu_level"));
			Assert.Equal(100, PlayerPrefs.GetInt("level1_score"));
			Assert.Equal(1, PlayerPrefs.GetInt("aantal_games"));
			game.Do("wait 0.1");
			Assert.Empty(GameObject.FindGameObjectsWithTag("deelnemer"));
		}
	}

	[Fact]
	public void ASpawnerLetsItsQueueInOneByOneInOrderWithin600Units()
	{
		using (var game = new Game())
		{
			Weg weg = game.Level(1).wegen[1];
			// Two cars are queued directly on road 1's spawner. After one frame the first is
			// placed at (-300, 800) and the second still waits.
			weg.spawner.VoegWachterToe(weg, DeelnemerType.Auto);
			weg.spawner.VoegWachterToe(weg, DeelnemerType.Auto);
			game.Do("wait 0.03");
			Assert.Equal(new Vector2(-300, 800), game.Board(Game.Car("deelnemer 1.0")));
			Assert.Single(weg.spawner.wachtLijst);
			Assert.Null(Game.Car("deelnemer 1.1"));

			game.Until(() => Game.Car("deelnemer 1.1") != null, 2);
			// The second car enters 200 units further out, at (-500, 800). By then the first car
			// has passed x = -200.
			Assert.Equal(new Vector2(-500, 800), game.Board(Game.Car("deelnemer 1.1")));
			Assert.True(game.Board(Game.Car("deelnemer 1.0")).x > -200);
			Assert.Empty(weg.spawner.wachtLijst);
		}
	}

	[Theory]
	[InlineData(1, 1, -300, 800)]
	[InlineData(1, 2, 1400, -300)]
	[InlineData(2, 1, 3028, 600)]
	[InlineData(2, 2, 1000, 1836)]
	public void AFreePositionLiesBeyondTheRoadsEdge(int levelNummer, int wegNummer, float x, float y)
	{
		using (var game = new Game())
		{
			TrafficGame level = game.Level(levelNummer);
			// Level 1's roads enter from the left (x = -300) and from the top (y = -300). Level
			// 2's roads enter from the right (x = 3028) and from the bottom (y = 1836).
			Assert.Equal(new Vector2(x, y), level.wegen[wegNummer].GetVrijePositie(level.positieFactor, level.leftBorderMenu, level.topBorderMenu));
		}
	}

	[Fact]
	public void AfterAGameSignedInUnconfirmedBestScoresAndAchievementsAreSent()
	{
		using (var game = new Game())
		{
			// Opening the Play services screen and tapping index 0 signs in before the game.
			game.Tap("leaderboard");
			game.Tap("", 0);
			// Level 2's best score is unconfirmed. Level 3's best score is marked confirmed, so
			// only level 1's new 50 and level 2's 5200 are sent: two submissions. Both are then
			// marked confirmed.
			PlayerPrefs.SetInt("level2_score", 5200);
			PlayerPrefs.SetInt("level3_score", 300);
			PlayerPrefs.SetInt("level3_leaderboard", 1);
			PlayerPrefs.SetInt("aantal_games", 99);
			PlayerPrefs.SetInt("aantal_combos", 2400);
			int sent = 0;
			GPGManager.submitScoreSucceededEvent += (id, result) => sent++;
			string[] ids = Enum.GetNames(typeof(Leaderboards));

			TrafficGame level = game.Level(1);
			game.Do("wait 1.1");
			level.VerhoogScore(10);
			game.Crash();
			game.Do("wait 5.1");
			Assert.Equal(2, sent);
			Assert.Equal(1, PlayerPrefs.GetInt("level1_leaderboard"));
			Assert.Equal(1, PlayerPrefs.GetInt("level2_leaderboard"));
			// Index 4 in the level select goes back to the main menu. The leaderboard view prints
			// each score under its enum name.
			game.Tap("", 4);
			string printed = game.Tap("leaderboard");
			Assert.Contains(ids[1] + "=50", printed);
			Assert.Contains(ids[2] + "=5200", printed);
			Assert.DoesNotContain(ids[3], printed);

			Assert.Contains("achievements: FIRST_GAME=0/0 HAPPY_COMBO=1/0 100_GAMES=0/100 2500_COMBOS=1/2400 250_HAPPY=1/0 LEVEL1_5000=1/0 LEVEL1_7500=1/0 LEVEL2_5000=0/0 LEVEL2_7500=1/0", game.Tap("achievements"));

			// In a second game nothing new is unconfirmed, so the submission count stays at 2.
			game.Level(1);
			game.Crash();
			game.Do("wait 5.1");
			Assert.Equal(2, sent);
		}
	}
}
