/*
 * Runs the app's screen flow as one Unity component: applicationState picks what OnGUI draws and
 * whether Update advances the game. Start computes scale factors and borders that fit a 2048x1536
 * game area and a 1024x576 menu image onto the screen, then loads the menu textures and the
 * prefabs. A level button on the level select screen shows the loading screen and starts the
 * StartLevel coroutine, which builds a TrafficGame and switches to Playing. Update then steps the
 * game in real time. More than five seconds after game over it unloads the game, pushes scores and
 * achievements to Google Play Games services if they were initialised, and returns to level
 * select. Sign-in events come back through handlers that store the result in PlayerPrefs and
 * reopen the screen named by gpgInlogReden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// The required AudioSource is what the audio property reaches for the volume setting, the click
/// sounds and the TrafficGame constructor.
/// </summary>
[RequireComponent (typeof(AudioSource))]
[Serializable]
public class ApplicationScript : MonoBehaviour
{
	/// <summary>
	/// Its label font size is rewritten on every OnGUI call from the default size times
	/// positieFactor, so the label size set in the skin is replaced at runtime.
	/// </summary>
	public GUISkin customGuiSkin;
	
	/// <summary>
	/// Selects the one screen OnGUI draws and gates Update, which steps the game only in Playing.
	/// </summary>
	public ApplicationState applicationState;
	/// <summary>
	/// Rebuilt by StartLevel for each level; Update and OnGUI read it only while the state is
	/// Playing.
	/// </summary>
	public TrafficGame trafficGame;
	
	//schaal factoren en borders
	public float achtergrondFactor;
	/// <summary>
	/// Scale for the 1024x576 menu images; Start sets it to the screen height divided by 576.
	/// </summary>
	public float achtergrondFactorMenu;
	/// <summary>
	/// Scale from the 2048x1536 game coordinate space to pixels; the in-game and menu button
	/// rectangles multiply their layout units by it.
	/// </summary>
	public float positieFactor;
	/// <summary>
	/// Pixel offset that centres the scaled 2048x1536 area horizontally; topBorder does the same
	/// vertically.
	/// </summary>
	public float leftBorder;
	public float topBorder;
	public float leftBorderMenu;
	public float topBorderMenu;
	/// <summary>
	/// Passed to TrafficGame; Start sets it to 50/1024 in both branches.
	/// </summary>
	public float gameSizeFactor;
	
	//STAP
	public float stap;
	//om de stap berekenings tijd tot de volgende stap te berekenen
	public float tijdVorigeStap;
	
	//pauze of niet
	public bool pauze;
	
	//menus 
	public Texture achtergrondTexture;
	public Texture loadingTexture;
	/// <summary>
	/// Drives both the level select buttons and the leaderboard loop, which read levels 1 through
	/// this count.
	/// </summary>
	public int aantalLevels = 4;
	//knoppen
	public Texture startTexture;
	public Texture exitTexture;
	public Texture knopLeeg;
	public Texture menuknopTexture;
	public Texture soundOnTexture;
	public Texture soundOffTexture;
	public Texture leaderboardTexture;
	public Texture achievementTexture;
	
	//in-game menu's
	public GameMenu gameMenu;
	public Texture exitMenuTexture;
	
	//gpgs
	public Texture playServicesTexture;
	
	//geluiden
	public AudioClip klikGeluid;

	//een full version en een lite version
	[NonSerialized]
	static public int lightVersion = 1;
	
	//prefabs
	public GameObject achtergrondPrefab;
	public GameObject stoplichtPrefab;
	public GameObject deelnemerPrefab;
	public GameObject rookPrefab;
	public GameObject smileyPrefab;
	public GameObject wegpuntPrefab;
	public GameObject spawnerPrefab;
	
	//GPG
	public string gpgDebugString;
	/// <summary>
	/// Set once the event handlers are attached, so repeated InitPlayServices calls do not
	/// subscribe them again; Update also checks it before pushing results.
	/// </summary>
	public bool gpgInit;
	/// <summary>
	/// Names the screen to open after a successful sign-in; gpgIngelogd opens a screen only for
	/// "leaderboard" and "achievement".
	/// </summary>
	public string gpgInlogReden;
	
	//INIT play services
	public virtual void InitPlayServices(string inlogReden)
	{
		// The reason is stored on every call, even when the handlers are already attached, so the
		// most recent caller decides what a later sign-in opens.
		gpgInlogReden = inlogReden;
		if (!gpgInit)
		{
			GPGManager.authenticationSucceededEvent += gpgIngelogd;
			GPGManager.authenticationFailedEvent += gpgInlogMislukt;
			GPGManager.userSignedOutEvent += gpgUitgelogd;
			GPGManager.submitScoreSucceededEvent += gpgLeaderboardSucces;
			gpgInit = true;
		}
	}
	
	//Inloggen Play Services
	public virtual void InloggenPlayServices()
	{
		// Authentication is only started here; its outcome arrives later through the handlers
		// attached in InitPlayServices.
		if (!PlayGameServices.isSignedIn())
		{
			PlayGameServices.authenticate();
		}
	}

	//Achievements bijwerken
	public virtual void AchievementsBijwerken()
	{
		// Each achievement is matched by id against the local PlayerPrefs counters below; ids not
		// listed are skipped.
		List<GPGAchievementMetadata> data = PlayGameServices.getAllAchievementMetadata();
		foreach (GPGAchievementMetadata item in data)
		{
			Debug.Log(item.name + " " + item.state + " " + HandigeFuncties.GetPlayerPrefInt("aantal_games_2500")+ " " + item.completedSteps);

			//EERSTE GAME spelen
			if (item.achievementId == "ACHIEVEMENT_ID_FIRST_GAME" && HandigeFuncties.GetPlayerPrefInt("aantal_games")>0)
				{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }

			//TIENDUIZEND punten
			if (item.achievementId == "ACHIEVEMENT_ID_HAPPY_COMBO" && HandigeFuncties.GetPlayerPrefInt("aantal_happy_combos")>0)
				{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }

			//100 keer spelen
			if (item.achievementId == "ACHIEVEMENT_ID_100_GAMES")
			{
				// Counter achievements pass the server's completedSteps together with the locally
				// stored total, then are unlocked outright once the local total reaches the
				// threshold, e.g. aantal_games at 100 or more.
				HandigeFuncties.IncrementAchievement (item.achievementId, item.state, item.completedSteps, HandigeFuncties.GetPlayerPrefInt("aantal_games"));
				if (HandigeFuncties.GetPlayerPrefInt("aantal_games") >= 100)
					{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
			}

			//2500 keer verzamelde punten
			if (item.achievementId == "ACHIEVEMENT_ID_2500_COMBOS")
			{ 
				HandigeFuncties.IncrementAchievement (item.achievementId, item.state, item.completedSteps, HandigeFuncties.GetPlayerPrefInt("aantal_combos"));
                if (HandigeFuncties.GetPlayerPrefInt("aantal_combos")>=2500) 
					{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
			}

			//250 keer 'Happy' gespeeld
			if (item.achievementId == "ACHIEVEMENT_ID_250_HAPPY")
			{ 
				HandigeFuncties.IncrementAchievement (item.achievementId, item.state, item.completedSteps, HandigeFuncties.GetPlayerPrefInt("aantal_games_2500"));
				if (HandigeFuncties.GetPlayerPrefInt("aantal_games_2500")>=250) 
					{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
			}
			
			//5000 punten bij 'The bubbles'
			if (item.achievementId == "ACHIEVEMENT_ID_LEVEL1_5000" && HandigeFuncties.GetPlayerPrefInt("level1_score") >= 5000) 
				{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
			
			//7500 punten bij 'The bubbles'
			if (item.achievementId == "ACHIEVEMENT_ID_LEVEL1_7500" && HandigeFuncties.GetPlayerPrefInt("level1_score") >= 7500) 
				{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
			
			//5000 punten bij 'Let's get together'
			if (item.achievementId == "ACHIEVEMENT_ID_LEVEL2_5000" && HandigeFuncties.GetPlayerPrefInt("level2_score") >= 5000) 
				{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
			
			//7500 punten bij 'Let's get together'
			if (item.achievementId == "ACHIEVEMENT_ID_LEVEL2_7500" && HandigeFuncties.GetPlayerPrefInt("level2_score") >= 7500) 
				{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
			
			//5000 punten bij 'Upstream'
			if (item.achievementId == "ACHIEVEMENT_ID_LEVEL3_5000" && HandigeFuncties.GetPlayerPrefInt("level3_score") >= 5000) 
				{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
			
			//7500 punten bij 'Upstream'
			if (item.achievementId == "ACHIEVEMENT_ID_LEVEL3_7500" && HandigeFuncties.GetPlayerPrefInt("level3_score") >= 7500) 
				{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
			
			//5000 punten bij 'On Your Wavelength'
			if (item.achievementId == "ACHIEVEMENT_ID_LEVEL4_5000" && HandigeFuncties.GetPlayerPrefInt("level4_score") >= 5000) 
				{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
			
			//7500 punten bij 'On Your Wavelength'
			if (item.achievementId == "ACHIEVEMENT_ID_LEVEL4_7500" && HandigeFuncties.GetPlayerPrefInt("level4_score") >= 7500) 
				{ HandigeFuncties.UnlockAchievement (item.achievementId, item.state); }
		}
	}

	//Leaderboards bijwerken
	public virtual void gpgLeaderboardSucces(string leaderboard, Dictionary<string, object> gegevens)
	{
		// Fired when a score submit succeeds; the key is built from the hash code of the
		// Leaderboards value parsed from the board name, and a stored 1 marks that level as
		// submitted.
		PlayerPrefs.SetInt ("level" + Enum.Parse(typeof(Leaderboards), leaderboard).GetHashCode() + "_leaderboard", 1);
	}

	/// <summary>
	/// Submits each level's stored score while its _leaderboard flag is still 0 and the score is
	/// above zero, so an unconfirmed submit is retried at the next game end; the board name is
	/// taken by index i from Enum.GetNames, which orders names by value.
	/// </summary>
	public virtual void LeaderboardsBijwerken()
    {
		for (int i = 1; i <= aantalLevels; i++)
		{
			if (HandigeFuncties.GetPlayerPrefInt("level" + i + "_leaderboard") == 0 && HandigeFuncties.GetPlayerPrefInt("level" + i + "_score") > 0 && PlayGameServices.isSignedIn())
				{ PlayGameServices.submitScore(Enum.GetNames(typeof(Leaderboards))[i], HandigeFuncties.GetPlayerPrefInt("level" + i + "_score")); }
		}
	}

	//Achievements en Leaderboards laten zien
	public virtual void ShowAchievements()
	{
		InitPlayServices("achievement");//moet iets zijn want anders bij authenticationSucceededEvent kijkt hij niet naar inlogreden
		// When not signed in, sign-in starts here and gpgIngelogd calls this method again on
		// success, which then takes the else branch.
		if (!PlayGameServices.isSignedIn())
			{ InloggenPlayServices(); }
		else
			{ PlayGameServices.showAchievements(); }
	}

	public virtual void ShowLeaderboards()
	{
		InitPlayServices("leaderboard");//moet iets zijn want anders bij authenticationSucceededEvent kijkt hij niet naar inlogreden
		// Same flow as ShowAchievements, with gpgIngelogd reopening the leaderboards after
		// sign-in.
		if (!PlayGameServices.isSignedIn())
			{ InloggenPlayServices(); }
		else
			{ PlayGameServices.showLeaderboards(); }
	}

	//GPG
	public virtual void gpgIngelogd(string user)
	{
		// A stored 1 lets the main menu buttons go straight to the boards instead of the
		// PlayServices prompt; the sign-out and failure handlers reset it to 0.
		PlayerPrefs.SetInt("playservices", 1);
		Debug.Log("gpg ingelogd");
		if (gpgInlogReden == "leaderboard")
			{ ShowLeaderboards(); }
		if (gpgInlogReden == "achievement") 
			{ ShowAchievements(); }
	}

	public virtual void gpgUitgelogd()
	{
		PlayerPrefs.SetInt("playservices", 0);
		Debug.Log("gpg uitgelogd");
	}

	public virtual void gpgInlogMislukt(string user)
	{
		PlayerPrefs.SetInt("playservices", 0);
		Debug.Log("gpg inlog mislukt");
	}

	public virtual void Start ()
	{
		InitPlayServices("start");
		// The volume is kept as 0 or 1 and defaults to 1 on first run; the same int serves as
		// AudioSource volume and as the PlayOneShot scale.
		if (!PlayerPrefs.HasKey("volume"))
			{ PlayerPrefs.SetInt("volume", 1); }
		audio.volume = PlayerPrefs.GetInt("volume");
		
		// This Loading state is replaced by MainMenu within the same call once LoadMainMenu runs.
		applicationState = ApplicationState.Loading;
		
		//ratio
		float ratioX = Screen.width/1024f;
		float ratioY = Screen.height/576f;
		float ratioXgame = Screen.width/2048f;
		float ratioYgame = Screen.height/1536f;
		
		// The smaller of the two game ratios is chosen so the whole 2048x1536 area fits; e.g. on
		// 1920x1080, ratioXgame is 0.9375 and ratioYgame 0.703125, so positieFactor becomes
		// 0.703125.
		if (ratioXgame < ratioYgame)
		{
			achtergrondFactorMenu = ratioY;
			achtergrondFactor = ratioXgame;
			positieFactor = ratioXgame;
			gameSizeFactor = 50f/1024f;
		}
		else
		{
			achtergrondFactorMenu = ratioX;
			achtergrondFactor = ratioYgame;
			positieFactor = ratioYgame;
			gameSizeFactor = 50f/1024f;
		}
		
		// The menu scale always ends up as the height ratio, so on 1920x1080 it is 1.875 and the
		// 1024x576 menu fills the screen with both menu borders at 0.
		achtergrondFactorMenu = ratioY;
		// Continuing the example: leftBorder = (1920 - 1440) / 2 = 240 and topBorder = (1080 -
		// 1080) / 2 = 0, leaving bars only at the sides.
		leftBorder = (Screen.width - 2048*positieFactor)/2;
		topBorder = (Screen.height - 1536*positieFactor)/2;
		leftBorderMenu = (Screen.width - 1024*achtergrondFactorMenu)/2;
		topBorderMenu = (Screen.height - 576*achtergrondFactorMenu)/2;
		
		// Menu textures are loaded before the prefabs, which are only needed once StartLevel
		// passes them to LaadLevel.
		LoadMainMenu ();

		//instantiëeren van textures voor game
		achtergrondPrefab = Resources.Load("prefabs/achtergrond", typeof(GameObject)) as GameObject;
		
		stoplichtPrefab = Resources.Load("prefabs/stoplicht", typeof(GameObject)) as GameObject;
		deelnemerPrefab = Resources.Load("prefabs/deelnemer", typeof(GameObject)) as GameObject;
		rookPrefab = Resources.Load("prefabs/rook", typeof(GameObject)) as GameObject;
		smileyPrefab = Resources.Load("prefabs/smiley", typeof(GameObject)) as GameObject;
		wegpuntPrefab = Resources.Load("prefabs/wegpunt", typeof(GameObject)) as GameObject;
		spawnerPrefab = Resources.Load("prefabs/spawner", typeof(GameObject)) as GameObject;
	}

	//Laadt het loading scherm
	public virtual void LoadLoadingMenu ()
	{
		// Sets Loading so OnGUI draws this texture until StartLevel switches to Playing.
		loadingTexture = Resources.Load("images/menu/menu_loading") as Texture;
		applicationState = ApplicationState.Loading;
	}
	
	public virtual void UnloadLoadingMenu ()
	{
		// Releases the texture loaded by LoadLoadingMenu.
		Resources.UnloadAsset(loadingTexture);
	}

	//Laadt de textures die nodig zijn voor het hoofdmenu
	public virtual void LoadMainMenu ()
	{
		// Reloads the main menu textures that UnloadMenu releases when leaving for level select;
		// the level select back button calls this again.
		achtergrondTexture = Resources.Load("images/menu/menu_main") as Texture;
		
		startTexture = Resources.Load("images/menu/go") as Texture;
		exitTexture = Resources.Load("images/menu/exit") as Texture;
		soundOnTexture = Resources.Load("images/menu/sound_on") as Texture;
		soundOffTexture = Resources.Load("images/menu/sound_off") as Texture;
		achievementTexture = Resources.Load("images/menu/achievements") as Texture;
		leaderboardTexture = Resources.Load("images/menu/leaderboard") as Texture;
		playServicesTexture = Resources.Load("images/menu/google_play") as Texture;
		
		applicationState = ApplicationState.MainMenu;
	}

	//Laadt de textures die nodig zijn voor het level keuze menu
	public virtual void LoadLevelKeuzeMenu ()
	{
		// Only the background changes; the level buttons use knopLeeg, which is not loaded here.
		achtergrondTexture = Resources.Load("images/menu/menu_level") as Texture;
		
		applicationState = ApplicationState.LevelKeuzeMenu;
	}
	
	//Laadt de textures die nodig zijn voor het game menu scherm
	public virtual void LoadGameMenu ()
	{
		// Runs at the start of each level; resetting gameMenu and pauze matters because quitting
		// through the exit menu leaves gameMenu at Exit and pauze true.
		menuknopTexture = Resources.Load("images/menu/menu") as Texture;
		exitMenuTexture = Resources.Load("images/menu/Quit_game") as Texture;
		
		gameMenu = GameMenu.None;
		
		pauze = false;
	}

	//Unload alle textures van main menu en level keuze menu zodat deze weer gebruikt kunnen worden in het level
	public virtual void UnloadMenu ()
	{
		// Called from the main menu Go button just before LoadLevelKeuzeMenu loads a new
		// background into achtergrondTexture.
		Resources.UnloadAsset(achtergrondTexture);
		Resources.UnloadAsset(startTexture);
		Resources.UnloadAsset(exitTexture);
		Resources.UnloadAsset(soundOnTexture);
		Resources.UnloadAsset(soundOffTexture);
		Resources.UnloadAsset(achievementTexture);
		Resources.UnloadAsset(leaderboardTexture);
	}
	
	//Voer per stap een update uit
	public virtual void Update ()
	{
		if (applicationState == ApplicationState.Playing)
		{
			//stap berekenen
			stap = Time.realtimeSinceStartup - tijdVorigeStap;
			// The step uses real time, which Time.timeScale does not affect, and is recomputed
			// even while paused so resuming does not yield one large step; the pause itself is
			// enforced by the pauze flag.
			tijdVorigeStap = Time.realtimeSinceStartup;
			
			//stap voor stap het spel spelen (tenzij  pauze)			
			if (!pauze)
				{ trafficGame.UpdateGame (stap); }

			//indien einde van het spel en de animatie (wachttijd) is klaar om af te sluiten
			if (trafficGame.gameOver == true && !(Time.realtimeSinceStartup - trafficGame.gameOverTijd <= 5))
			{
				//texture/animations unloaden
				trafficGame.UnloadTrafficGame();

				// Results are pushed only after InitPlayServices has attached the handlers; the
				// submit-success handler is what marks levels as sent.
				if (gpgInit == true)
                {
                    LeaderboardsBijwerken();
					AchievementsBijwerken(); 
				}
				
				// Leaving Playing here makes this block run once per game, since Update only steps
				// the game in Playing.
				LoadLevelKeuzeMenu ();
			}
		}
	}

	//Start een nieuw level
	public virtual IEnumerator StartLevel (int levelNummer)
	{
		// Together with LoadLoadingMenu called by the level button, the one-frame yield after this
		// lets OnGUI draw the loading screen before the level is built.
		LoadGameMenu();
		
		//wachten voordat we verder gaan
		yield return null;
		
		//traffic game
		trafficGame = new TrafficGame(audio, gameSizeFactor, positieFactor, leftBorder, topBorder, achtergrondFactorMenu, leftBorderMenu, topBorderMenu);
		trafficGame.LaadLevel(levelNummer, achtergrondPrefab, stoplichtPrefab, wegpuntPrefab, deelnemerPrefab, rookPrefab, smileyPrefab, spawnerPrefab);
		trafficGame.StartGame();
		
		// Playing is set only after the level has been loaded and started. Update and OnGUI use
		// trafficGame only in this state, so they never touch it half-built. The first step counts
		// from here, not from the last frame played.
		tijdVorigeStap = Time.realtimeSinceStartup;
		applicationState = ApplicationState.Playing;
	}

	//Tekenen op het scherm per frame
	public virtual void OnGUI ()
	{
		useGUILayout = false;
		
		GUI.skin = customGuiSkin;
		GUI.skin.label.fontSize = (int)(HandigeFuncties.DefaultFontSize() * positieFactor);
		
		//tekenen
		if (applicationState == ApplicationState.Loading)
		{
			//background
			GUI.DrawTexture (new Rect(leftBorderMenu, topBorderMenu, loadingTexture.width * achtergrondFactorMenu, loadingTexture.height * achtergrondFactorMenu), loadingTexture, ScaleMode.ScaleAndCrop, true, 0);
		}
		
		if (applicationState == ApplicationState.Playing)
		{
			// The menu button is drawn only while the game is not over; opening the exit menu sets
			// Time.timeScale to 0 alongside pauze.
			if (gameMenu == GameMenu.None)
			{
				//draw game
				if (!trafficGame.gameOver && GUI.Button(new Rect(0 * positieFactor, 0 * positieFactor, menuknopTexture.width * positieFactor, menuknopTexture.height * positieFactor), menuknopTexture))
				{
					audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
					pauze = true;
					Time.timeScale = 0;
					gameMenu = GameMenu.Exit;
				}
				
				trafficGame.DrawGame();
			}
			else if (gameMenu == GameMenu.Exit)
			{
				// The overlay is centred: its rectangle starts one scaled texture size left of and
				// above the screen centre and is twice that size.
				GUI.DrawTexture (new Rect(Screen.width/2 - exitMenuTexture.width * positieFactor, Screen.height/2 - exitMenuTexture.height * positieFactor, exitMenuTexture.width * positieFactor * 2, exitMenuTexture.height * positieFactor* 2), exitMenuTexture, ScaleMode.ScaleAndCrop, true, 0);
				
				// The two knopLeeg buttons sit on the 2048x1536 grid at x 650 and 1150; the left
				// one quits to level select, the right one resumes.
				if (GUI.Button(new Rect(leftBorder + 650 * positieFactor, topBorder + 750 * positieFactor, 250 * positieFactor, 250 * positieFactor), knopLeeg))
				{
					audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
					trafficGame.UnloadTrafficGame();
					LoadLevelKeuzeMenu();
					// timeScale is restored here because it was set to 0 when the menu opened.
					Time.timeScale = 1;
				}
				if (GUI.Button(new Rect(leftBorder + 1150 * positieFactor, topBorder + 750 * positieFactor, 250 * positieFactor, 250 * positieFactor), knopLeeg))
				{
					audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
					gameMenu = GameMenu.None;
					pauze = false;
					Time.timeScale = 1;
				}
			}
		}
		
		// Shown when a leaderboard or achievement button is pressed while the playservices flag is
		// not 1.
		if (applicationState == ApplicationState.PlayServices)
		{
			//background
			GUI.DrawTexture (new Rect(leftBorderMenu, topBorderMenu, achtergrondTexture.width * achtergrondFactorMenu, achtergrondTexture.height * achtergrondFactorMenu), achtergrondTexture, ScaleMode.ScaleAndCrop, true, 0);
			
			//google play
			GUI.DrawTexture (new Rect(Screen.width/2 - playServicesTexture.width * positieFactor, Screen.height/2 - playServicesTexture.height * positieFactor, playServicesTexture.width * positieFactor * 2, playServicesTexture.height * positieFactor* 2), playServicesTexture, ScaleMode.ScaleAndCrop, true, 0);
			
			if (GUI.Button(new Rect(leftBorder + 650 * positieFactor, topBorder + 750 * positieFactor, 250 * positieFactor, 250 * positieFactor), knopLeeg))
			{
				audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
				// The state returns to MainMenu at once; if sign-in succeeds later, gpgIngelogd
				// opens the screen already stored in gpgInlogReden.
				InloggenPlayServices();
				applicationState = ApplicationState.MainMenu;
			}
			if (GUI.Button(new Rect(leftBorder + 1150 * positieFactor, topBorder + 750 * positieFactor, 250 * positieFactor, 250 * positieFactor), knopLeeg))
			{
				audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
				applicationState = ApplicationState.MainMenu;
			}
		}
		
		if (applicationState == ApplicationState.MainMenu)
		{
			//background
			GUI.DrawTexture (new Rect(leftBorderMenu, topBorderMenu, achtergrondTexture.width * achtergrondFactorMenu, achtergrondTexture.height * achtergrondFactorMenu), achtergrondTexture, ScaleMode.ScaleAndCrop, true, 0);
			
			//Go, Exit, SoundOn/Off, Achieve, LeaderB knopjes
			if (GUI.Button(new Rect(leftBorder + -50 * positieFactor, topBorder + 360 * positieFactor, startTexture.width * positieFactor, startTexture.height * positieFactor), startTexture))
			{
				audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
				UnloadMenu();
				LoadLevelKeuzeMenu();
			}
			if (GUI.Button(new Rect(leftBorder + 1300 * positieFactor, topBorder + 1200 * positieFactor, leaderboardTexture.width * positieFactor, leaderboardTexture.height * positieFactor), leaderboardTexture))
			{
				audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
				// With the flag at 1 the board is shown directly; otherwise the reason is stored
				// here, since the PlayServices prompt does not call InitPlayServices.
				if (HandigeFuncties.GetPlayerPrefInt("playservices") == 1)
					{ ShowLeaderboards(); }
				else
				{ applicationState = ApplicationState.PlayServices; gpgInlogReden = "leaderboard"; }
			}
			if (GUI.Button(new Rect(leftBorder + 1600 * positieFactor, topBorder + 1200 * positieFactor, achievementTexture.width * positieFactor, achievementTexture.height * positieFactor), achievementTexture))
			{
				audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
				if (HandigeFuncties.GetPlayerPrefInt("playservices") == 1)
					{ ShowAchievements(); }
				else
				{ applicationState = ApplicationState.PlayServices; gpgInlogReden = "achievement"; }
			}

			if (GUI.Button(new Rect(leftBorder + 1350 * positieFactor, topBorder + 360 * positieFactor, exitTexture.width * positieFactor, exitTexture.height * positieFactor), exitTexture))
			{
				audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
				Application.Quit();
			}
			// The button shows the current state and soundInt holds the opposite value, so a click
			// at volume 1 writes 0 and mutes, and a click at 0 writes 1.
			Texture soundTexture = soundOnTexture;	//sound on
			int soundInt = 0;
			if (PlayerPrefs.GetInt("volume") == 0)	//sound off
			{
				soundTexture = soundOffTexture;
				soundInt = 1;
			}
			if (GUI.Button(new Rect(leftBorder + 200 * positieFactor, 		topBorder + 1200 * positieFactor, soundTexture.width * positieFactor, soundTexture.height * positieFactor), soundTexture))
			{
				PlayerPrefs.SetInt("volume", soundInt);
				audio.volume = soundInt;
			}
			
			//debug
			GUI.Label(new Rect(leftBorder + 100 * positieFactor, 	topBorder + 100 * positieFactor, 1000f, 500f), gpgDebugString);
		}
		
		if (applicationState == ApplicationState.LevelKeuzeMenu)
		{
			//background
			GUI.DrawTexture (new Rect(leftBorderMenu, topBorderMenu, achtergrondTexture.width * achtergrondFactorMenu, achtergrondTexture.height * achtergrondFactorMenu), achtergrondTexture, ScaleMode.ScaleAndCrop, true, 0);
			
			for (int i = 0; i < aantalLevels; i++)
			{
              	// Buttons are 400 units wide at a 530-unit stride starting at 13, so the fourth (i
              	// = 3) sits at 13 + 1590 = 1603 and ends at 2003, inside the 2048 width.
              	if (GUI.Button(new Rect(leftBorder + (13 + i * 530) * positieFactor, topBorder + 575 * positieFactor, 400 * positieFactor, 400 * positieFactor), knopLeeg))
				{
                    audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
					// Setting Loading first stops these buttons from being drawn on the next
					// frames while the coroutine builds the level.
					LoadLoadingMenu();
					
					// Level numbers are 1-based, matching the levelN_score keys read for the label
					// below.
					StartCoroutine(StartLevel(i + 1));
				}
				
				GUI.Label(new Rect(leftBorder + (13 + i * 530) * positieFactor, topBorder + 1000 * positieFactor, 400 * positieFactor, 120 * positieFactor), HandigeFuncties.GetPlayerPrefInt("level" + (i + 1) + "_score").ToString());
			}
				//Back knop - level keuze menu
			if (GUI.Button(new Rect(leftBorder + 1603 * positieFactor, topBorder + 1100 * positieFactor, 400 * positieFactor, 400 * positieFactor), knopLeeg)) {
				audio.PlayOneShot(klikGeluid,HandigeFuncties.GetPlayerPrefInt("volume"));
				// Reloads the main menu textures released by UnloadMenu before switching state.
				LoadMainMenu ();
			}
		}
	}
}
