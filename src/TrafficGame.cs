/*
 * Runs one traffic-light game session. The constructor scales the layout values and sets up an
 * orthographic camera. LaadLevel then builds the level from four semicolon-separated text
 * resources, keeping only rows for the chosen level: lights, roads (Weg) keyed by id, spawners
 * shared by position, and arrivals per road. Each frame UpdateGame advances game time, and every
 * 30 seconds of game time it refreshes the banner and raises difficulty on every road.
 * VerhoogScore and Combo keep the score and combo chain, and DrawGame shows them through
 * immediate-mode GUI. UnloadTrafficGame adds the session's statistics to PlayerPrefs and destroys
 * the tagged scene objects.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable()]
public class TrafficGame
{
	public float achtergrondFactor;
	public float achtergrondFactorMenu;

	/// <summary>
	/// Converts level-file coordinates to world units. It is stored already multiplied by
	/// gameSizeFactor.
	/// </summary>
	public float positieFactor;
	public float leftBorder;
	public float topBorder;

	/// <summary>
	/// World offset of the level's origin. Positions use +x from leftBorderMenu and -y from
	/// -topBorderMenu, because world y runs downward from the camera's top edge.
	/// </summary>
	public float leftBorderMenu;
	public float topBorderMenu;

	/// <summary>
	/// World units per screen pixel. The camera's orthographicSize is half the screen height times
	/// this value, so one pixel spans gameSizeFactor units.
	/// </summary>
	public float gameSizeFactor;

	public int levelNummer;

	public GameObject achtergrondObject;

	public List<Stoplicht> stoplichten;
	public List<Deelnemer> deelnemers;

	/// <summary>
	/// Sprite and animator pairs for vehicles. The same list is handed to every Weg created in
	/// LaadLevel.
	/// </summary>
	public List<DeelnemerObjecten> deelnemerObjectenLijst;

	/// <summary>
	/// Holds one spawner per distinct grid position; BepaalSpawner reuses an existing one before
	/// creating another.
	/// </summary>
	public List<Spawner> spawners;

	/// <summary>
	/// Keyed by the road id read from the level data. A Weg is created on the first row that
	/// carries its id.
	/// </summary>
	public Dictionary<int, Weg> wegen;

	public int score;

	public bool gameOver;
	/// <summary>
	/// Uses real time since startup, not gameTijd, so it is not affected by pause or time scale.
	/// </summary>
	public float gameOverTijd;

	public float gameTijd;
	/// <summary>
	/// Seconds since the last scored point. VerhoogScore resets it and UpdateGame advances it.
	/// </summary>
	public float comboTijd;
	/// <summary>
	/// Counts consecutive scores that fall within one second of each other. It is also the index
	/// into comboTextures.
	/// </summary>
	public int comboAantal;
	public string comboTekst;

	/// <summary>
	/// Medal thresholds read from the levels file. Each is parsed as a float and then truncated.
	/// </summary>
	public int doelBrons;
	public int doelZilver;
	public int doelGoud;

	/// <summary>
	/// While true, UpdateGame does nothing, but DrawGame still draws.
	/// </summary>
	public bool pauze;

	public AudioSource cameraAudio;
	public AudioClip klikGeluid;
	public AudioClip puntGeluid;

	public Texture textBackgroundTexture;

	/// <summary>
	/// The index equals the combo count. Slots 0 and 1 hold legeTexture, so only counts 2 to 7 get
	/// a real image.
	/// </summary>
	public List<Texture> comboTextures;
	public Texture legeTexture;

	public GameObject achtergrondPrefab;
	public GameObject stoplichtPrefab;
	public GameObject deelnemerPrefab;
	public GameObject rookPrefab;
	public GameObject smileyPrefab;
	public GameObject wegpuntPrefab;
	public GameObject spawnerPrefab;

	/// <summary>
	/// These are per-session counts; UnloadTrafficGame adds them to the running totals in
	/// PlayerPrefs.
	/// </summary>
	public int aantalCombos;
	public int aantalHappyCombos;

	public TrafficGame(AudioSource source_in, float gameSizeFactor_in, float positieFactor_in, float leftBorder_in, float topBorder_in, float achtergrondFactorMenu_in, float leftborderMenu_in, float topBorderMenu_in)
	{
		cameraAudio = source_in;

		gameSizeFactor = gameSizeFactor_in;

		// Stores the factors already scaled by the game size, so later math works in world units;
		// for example 0.5 with a gameSizeFactor of 2 gives 1.
		positieFactor = positieFactor_in * gameSizeFactor;
		leftBorder = leftBorder_in * gameSizeFactor;
		topBorder = topBorder_in * gameSizeFactor;

		achtergrondFactorMenu = achtergrondFactorMenu_in * gameSizeFactor;
		leftBorderMenu = leftborderMenu_in * gameSizeFactor;
		topBorderMenu = topBorderMenu_in * gameSizeFactor;

		Camera.main.camera.isOrthoGraphic = true;
		// Screen.height / 2 is integer division before the multiply, so a height of 601 gives 300
		// * gameSizeFactor.
		Camera.main.camera.orthographicSize = Screen.height / 2 * gameSizeFactor;
		
		// Places the camera so that the screen's top-left corner is world (0,0) and visible y
		// values are negative.
		Vector3 cameraPositie = Camera.main.camera.transform.position;
		cameraPositie.x = Screen.width / 2 * gameSizeFactor;
		cameraPositie.y = -(Screen.height / 2 * gameSizeFactor);
		Camera.main.camera.transform.position = cameraPositie;

		// LaadLevel adds to these collections, so it can only run after this constructor.
		stoplichten = new List<Stoplicht>();
		deelnemers = new List<Deelnemer>();
		spawners = new List<Spawner>();
		wegen = new Dictionary<int, Weg>();
		deelnemerObjectenLijst = new List<DeelnemerObjecten>();
		comboTextures = new List<Texture>();

		pauze = false;
	}

	/// <summary>
	/// Empty virtual hook. LaadLevel calls it before AdmobAdTonen.
	/// </summary>
	public virtual void InitAds()
	{

	}


	public virtual void iAdToontAd(bool adWordtGetoond)
	{
	}

	/// <summary>
	/// Shows the tablet banner when the screen is at least 1024x600 and the phone banner otherwise,
	/// both at bottom center.
	/// </summary>
	public virtual void AdmobAdTonen()
	{
		if (Screen.width >= 1024 && Screen.height >= 600)
		{
			AdMobAndroid.createBanner("YOUR_ADMOB_AD_UNIT_ID", AdMobAndroidAd.tablet728x90, AdMobAdPlacement.BottomCenter);
		}
		else
		{
			AdMobAndroid.createBanner("YOUR_ADMOB_AD_UNIT_ID", AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
		}

	}

	public virtual void VerwijderBanner()
	{
		AdMobAndroid.destroyBanner();
	}

	/// <summary>
	/// Destroys the banner and creates a new one. UpdateGame calls this on every 30-second boundary
	/// of game time.
	/// </summary>
	public virtual void VerversBanner()
	{
		VerwijderBanner();
		AdmobAdTonen();
	}

	public virtual void adViewFailedToReceiveAdEvent(string tekst)
	{
		AdBinding.createAdBanner(true);
	}

	public virtual void UnloadTrafficGame()
	{
		// Only a strictly higher score replaces the stored best. For level 3 the key is
		// "level3_score", and the matching "_leaderboard" value is set to 0 at the same moment.
		if (HandigeFuncties.GetPlayerPrefInt("level" + levelNummer.ToString() + "_score") < score)
		{
			PlayerPrefs.SetInt("level" + levelNummer.ToString() + "_score", score);
			PlayerPrefs.SetInt("level" + levelNummer.ToString() + "_leaderboard", 0);
		}

		PlayerPrefs.SetInt("aantal_games", HandigeFuncties.GetPlayerPrefInt("aantal_games") + 1);

		// Games reaching 2500 points are also tallied under their own key.
		if (score >= 2500)
		{
			PlayerPrefs.SetInt("aantal_games_2500", HandigeFuncties.GetPlayerPrefInt("aantal_games_2500") + 1);
		}

		PlayerPrefs.SetInt("aantal_combos", HandigeFuncties.GetPlayerPrefInt("aantal_combos") + aantalCombos);
		PlayerPrefs.SetInt("aantal_happy_combos", HandigeFuncties.GetPlayerPrefInt("aantal_happy_combos") + aantalHappyCombos);

		// The background sprite is unloaded before its GameObject is destroyed, while the renderer
		// can still be reached.
		SpriteRenderer rendererAchtergrond = (SpriteRenderer)achtergrondObject.GetComponent(typeof(SpriteRenderer));
		Resources.UnloadAsset(rendererAchtergrond.sprite);

		UnityEngine.Object.Destroy(achtergrondObject);

		// Objects are found by tag rather than taken from the lists, so any object carrying these
		// tags is destroyed.
		GameObject[] gameObjecten = GameObject.FindGameObjectsWithTag("deelnemer");

		for (var i = 0; i < gameObjecten.Length; i++)
		{
			GameObject.Destroy(gameObjecten[i]);
		}

		gameObjecten = GameObject.FindGameObjectsWithTag("wegpunt");

		for (var i = 0; i < gameObjecten.Length; i++)
		{
			GameObject.Destroy(gameObjecten[i]);
		}

		gameObjecten = GameObject.FindGameObjectsWithTag("stoplicht");

		for (var i = 0; i < gameObjecten.Length; i++)
		{
			GameObject.Destroy(gameObjecten[i]);
		}

		gameObjecten = GameObject.FindGameObjectsWithTag("smiley");

		for (var i = 0; i < gameObjecten.Length; i++)
		{
			GameObject.Destroy(gameObjecten[i]);
		}

		gameObjecten = GameObject.FindGameObjectsWithTag("spawner");

		for (var i = 0; i < gameObjecten.Length; i++)
		{
			GameObject.Destroy(gameObjecten[i]);
		}

		// The collections are emptied so the lists no longer point at destroyed components.
		wegen.Clear();
		deelnemers.Clear();
		stoplichten.Clear();
		spawners.Clear();

		Resources.UnloadAsset(klikGeluid);
		Resources.UnloadAsset(puntGeluid);

		Resources.UnloadAsset(textBackgroundTexture);

		VerwijderBanner();
	}

	/// <summary>
	/// After game over this awards nothing and returns false; otherwise it returns true.
	/// </summary>
	public virtual bool VerhoogScore(int aantal)
	{
		if (!gameOver)
		{
			// The volume is read as an integer from PlayerPrefs and passed as the volume scale.
			cameraAudio.PlayOneShot(puntGeluid, HandigeFuncties.GetPlayerPrefInt("volume"));
			// Each unit is worth 5 points, so aantal 3 adds 15.
			score = score + (aantal * 5);

			float tijdTotVerlopen = 1f;

			// A score within one second of the previous one extends the chain. For example, scores
			// at t=0 and t=0.6 make comboAantal 2, and Combo adds a 5-point bonus. At game start
			// comboTijd is 0, so a score in the first second also takes this branch.
			if (comboTijd < tijdTotVerlopen)
			{
				comboAantal++;
				comboTijd = 0;
				Combo();
			}
			else
			{
				// If the gap is one second or more, the chain restarts at 1 and the combo text is
				// cleared.
				comboTijd = 0;
				comboAantal = 1;
				comboTekst = "";
			}

			return true;
		}

		return false;
	}

	public virtual void Combo()
	{
		// The bonus is 5 * (comboAantal - 1): the fourth quick score adds 15, and a count of 1
		// adds 0 but still counts as a combo.
		score = score + (5 * (comboAantal - 1));
		aantalCombos++;

		if (comboAantal == 2)
		{

		}
		else if (comboAantal == 3)
		{

		}
		else if (comboAantal == 4)
		{

		}
		else if (comboAantal == 5)
		{

		}
		else if (comboAantal == 6)
		{

		}
		else if (comboAantal == 7)
		{
			// Only a count of exactly 7 triggers HappyCombo on every road. Counts of 8 and above
			// still earn the bonus but trigger nothing else.
			aantalHappyCombos++;
			
			foreach (Weg weg in wegen.Values)
			{
				weg.HappyCombo();
			}
		}
	}

	public virtual void LaadLevel(int level_in, GameObject achtergrondObj, GameObject stoplichtObj, GameObject wegpuntObj, GameObject deelnemerObj, GameObject rookObj, GameObject smileyObj, GameObject spawnerObj)
	{
		// The prefabs are kept so that BepaalSpawner and each Weg can create objects later.
		achtergrondPrefab = achtergrondObj;
		stoplichtPrefab = stoplichtObj;
		wegpuntPrefab = wegpuntObj;
		deelnemerPrefab = deelnemerObj;
		rookPrefab = rookObj;
		smileyPrefab = smileyObj;
		spawnerPrefab = spawnerObj;

		levelNummer = level_in;
		achtergrondObject = (GameObject)(UnityEngine.Object.Instantiate(achtergrondPrefab, new Vector3(leftBorderMenu, -topBorderMenu, 0), Quaternion.identity));
		achtergrondObject.name = "achtergrond";
		(achtergrondObject.GetComponent("achtergrond") as achtergrond).trafficGame = this;

		textBackgroundTexture = (Texture)Resources.Load("images/menu/Tekst");

		// Two empty entries come first so the list index equals the combo count: 2 maps to the
		// combo image and 7 to the happy image.
		comboTextures.Add(legeTexture);
		comboTextures.Add(legeTexture);
		comboTextures.Add((Texture)Resources.Load("images/menu/tekst_combo", typeof(Texture)));
		comboTextures.Add((Texture)Resources.Load("images/menu/tekst_multi", typeof(Texture)));
		comboTextures.Add((Texture)Resources.Load("images/menu/tekst_mega", typeof(Texture)));
		comboTextures.Add((Texture)Resources.Load("images/menu/tekst_super", typeof(Texture)));
		comboTextures.Add((Texture)Resources.Load("images/menu/tekst_amazing", typeof(Texture)));
		comboTextures.Add((Texture)Resources.Load("images/menu/tekst_happy", typeof(Texture)));

		// Eight vehicle variants, each a sprite plus its animator controller.
		deelnemerObjectenLijst.Add(new DeelnemerObjecten((Sprite)(Resources.Load("images/deelnemers/auto1", typeof(Sprite))), (RuntimeAnimatorController)(Resources.Load("animations/auto1_animator", typeof(RuntimeAnimatorController)))));
		deelnemerObjectenLijst.Add(new DeelnemerObjecten((Sprite)(Resources.Load("images/deelnemers/auto3", typeof(Sprite))), (RuntimeAnimatorController)(Resources.Load("animations/auto3_animator", typeof(RuntimeAnimatorController)))));
		deelnemerObjectenLijst.Add(new DeelnemerObjecten((Sprite)(Resources.Load("images/deelnemers/auto4", typeof(Sprite))), (RuntimeAnimatorController)(Resources.Load("animations/auto4_animator", typeof(RuntimeAnimatorController)))));
		deelnemerObjectenLijst.Add(new DeelnemerObjecten((Sprite)(Resources.Load("images/deelnemers/auto6", typeof(Sprite))), (RuntimeAnimatorController)(Resources.Load("animations/auto6_animator", typeof(RuntimeAnimatorController)))));
		deelnemerObjectenLijst.Add(new DeelnemerObjecten((Sprite)(Resources.Load("images/deelnemers/auto7", typeof(Sprite))), (RuntimeAnimatorController)(Resources.Load("animations/auto7_animator", typeof(RuntimeAnimatorController)))));
		deelnemerObjectenLijst.Add(new DeelnemerObjecten((Sprite)(Resources.Load("images/deelnemers/auto8", typeof(Sprite))), (RuntimeAnimatorController)(Resources.Load("animations/auto8_animator", typeof(RuntimeAnimatorController)))));
		deelnemerObjectenLijst.Add(new DeelnemerObjecten((Sprite)(Resources.Load("images/deelnemers/auto9", typeof(Sprite))), (RuntimeAnimatorController)(Resources.Load("animations/auto9_animator", typeof(RuntimeAnimatorController)))));
		deelnemerObjectenLijst.Add(new DeelnemerObjecten((Sprite)(Resources.Load("images/deelnemers/auto10", typeof(Sprite))), (RuntimeAnimatorController)(Resources.Load("animations/auto10_animator", typeof(RuntimeAnimatorController)))));

		klikGeluid = (AudioClip)(Resources.Load("sounds/effects/click"));
		puntGeluid = (AudioClip)(Resources.Load("sounds/effects/point"));

		TextAsset levelsData = (TextAsset)(Resources.Load("Data/levels", typeof(TextAsset)));
		string[] data = levelsData.text.Split(new string[] { "\n" }, StringSplitOptions.None);

		for (var i = 0; i < data.Length; i++)
		{
			string[] velden = data[i].Split(new string[] { ";" }, StringSplitOptions.None);

			// Only lines with exactly 5 fields are used. The fields are level number, background
			// image name, and the bronze, silver and gold thresholds. Blank or malformed lines are
			// skipped.
			if (velden.Length == 5)
			{
				if (UnityBuiltins.parseInt(velden[0]) == levelNummer)
				{
					// Achtergrond
					SpriteRenderer rendererAchtergrond = (SpriteRenderer)achtergrondObject.GetComponent(typeof(SpriteRenderer));
					Debug.Log("images/levels/" + velden[1]);
					rendererAchtergrond.sprite = (Sprite)(Resources.Load("images/levels/" + velden[1], typeof(Sprite)));
					achtergrondObject.transform.localScale = new Vector3(positieFactor, positieFactor, positieFactor);

					// The value is parsed as a float and then truncated, so "1500.7" becomes 1500.
					doelBrons = (int)UnityBuiltins.parseFloat(velden[2]);
					doelZilver = (int)UnityBuiltins.parseFloat(velden[3]);
					doelGoud = (int)UnityBuiltins.parseFloat(velden[4]);
				}
			}
		}

		// Each data text is unloaded once it has been parsed.
		Resources.UnloadAsset(levelsData);

		TextAsset stoplichtenData = (TextAsset)(Resources.Load("Data/level_stoplichten", typeof(TextAsset)));
		data = stoplichtenData.text.Split(new string[] { "\n" }, StringSplitOptions.None);

		for (var i = 0; i < data.Length; i++)
		{
			string[] velden = data[i].Split(new string[] { ";" }, StringSplitOptions.None);

			// Light rows have 6 fields: level, three light properties, then grid x and grid y.
			if (velden.Length == 6)
			{
				if (UnityBuiltins.parseInt(velden[0]) == levelNummer)
				{
					// World position is the border plus grid times positieFactor, with y negated.
					// For example, x 100 with positieFactor 0.01 and leftBorderMenu 1 gives 2.
					GameObject stoplicht = (GameObject)(UnityEngine.Object.Instantiate(stoplichtPrefab, new Vector3(leftBorderMenu + UnityBuiltins.parseInt(velden[4]) * positieFactor, -topBorderMenu - UnityBuiltins.parseInt(velden[5]) * positieFactor, 0), Quaternion.identity));
					stoplichten.Add(stoplicht.GetComponent("Stoplicht") as Stoplicht);
					stoplichten[stoplichten.Count - 1].SetStoplichtEigenschappen(UnityBuiltins.parseInt(velden[1]), UnityBuiltins.parseInt(velden[2]), UnityBuiltins.parseInt(velden[3]), UnityBuiltins.parseInt(velden[4]), UnityBuiltins.parseInt(velden[5]), positieFactor, leftBorderMenu, topBorderMenu);
				}
			}
		}

		Resources.UnloadAsset(stoplichtenData);

		TextAsset wegenData = (TextAsset)(Resources.Load("Data/level_wegen", typeof(TextAsset)));
		data = wegenData.text.Split(new string[] { "\n" }, StringSplitOptions.None);

		for (var i = 0; i < data.Length; i++)
		{
			string[] velden = data[i].Split(new string[] { ";" }, StringSplitOptions.None);

			// Road rows have 7 fields: level, road id, then five values passed to VoegPuntToe,
			// where fields 3 and 4 are grid x and y.
			if (velden.Length == 7)
			{
				if (UnityBuiltins.parseInt(velden[0]) == levelNummer)
				{
					// Only the first row for a road id creates the Weg, and that row's x and y
					// choose its spawner. Row order in the file therefore decides where each road
					// spawns.
					if (wegen.ContainsKey(UnityBuiltins.parseInt(velden[1])) == false)
					{
						Spawner spawner = BepaalSpawner(UnityBuiltins.parseInt(velden[3]), UnityBuiltins.parseInt(velden[4]));
						wegen[UnityBuiltins.parseInt(velden[1])] = new Weg(UnityBuiltins.parseInt(velden[1]), deelnemerObjectenLijst, wegpuntPrefab, deelnemerPrefab, rookPrefab, smileyPrefab, spawner);
					}

					// Every row for the road, including the first one, adds a point.
					wegen[UnityBuiltins.parseInt(velden[1])].VoegPuntToe(UnityBuiltins.parseInt(velden[2]), UnityBuiltins.parseInt(velden[3]), UnityBuiltins.parseInt(velden[4]), UnityBuiltins.parseInt(velden[5]), UnityBuiltins.parseFloat(velden[6]), positieFactor, leftBorderMenu, topBorderMenu);
				}
			}
		}

		Resources.UnloadAsset(wegenData);

		// Beweging deelnemers
		TextAsset deelnemersData = (TextAsset)(Resources.Load("Data/level_deelnemers", typeof(TextAsset)));
		// Arrival rows have 4 fields: level, road id, cars per minute and an arrival time value.
		data = deelnemersData.text.Split(new string[] { "\n" }, StringSplitOptions.None);

		for (var i = 0; i < data.Length; i++)
		{
			string[] velden = data[i].Split(new string[] { ";" }, StringSplitOptions.None);

			if (velden.Length == 4)
			{
				if (UnityBuiltins.parseInt(velden[0]) == levelNummer)
				{
					// The road id must already exist from the road file, or the dictionary lookup
					// throws. With several rows for one road, the last cars-per-minute value wins,
					// and each row adds one arrival.
					wegen[UnityBuiltins.parseInt(velden[1])].autoPerMinuut = UnityBuiltins.parseInt(velden[2]);
					wegen[UnityBuiltins.parseInt(velden[1])].VoegAankomstToeTijd(DeelnemerType.Auto, UnityBuiltins.parseInt(velden[3]));
				}
			}
		}

		Resources.UnloadAsset(deelnemersData);

		// Ads start only after the whole level is built.
		InitAds();
		AdmobAdTonen();
	}

	/// <summary>
	/// Looks for an exact integer match of grid position so that roads starting at the same point
	/// share one spawner; otherwise it instantiates, scales and registers a new one.
	/// </summary>
	public virtual Spawner BepaalSpawner(int x_in, int y_in)
	{
		bool spawnerBestaatAl = false;

		Spawner spawner = null;

		foreach (Spawner spawnerInLijst in spawners)
		{
			if (spawnerInLijst.xPos == x_in && spawnerInLijst.yPos == y_in)
			{
				spawnerBestaatAl = true;
				spawner = spawnerInLijst;
				break;
			}
		}

		if (spawnerBestaatAl == false)
		{
			var spawnerObject = ((GameObject)(UnityEngine.Object.Instantiate(spawnerPrefab, new Vector3(leftBorderMenu + x_in * positieFactor, -topBorderMenu - y_in * positieFactor, 0), Quaternion.identity)));
			spawnerObject.transform.localScale = new Vector3(positieFactor, positieFactor, positieFactor);
			spawners.Add((spawnerObject.GetComponent("Spawner") as Spawner));

			// The new spawner is configured with the same scaling values used for lights and road
			// points.
			spawners[spawners.Count - 1].SetSpawnerEigenschappen(x_in, y_in, positieFactor, leftBorderMenu, topBorderMenu);
			spawner = spawners[spawners.Count - 1];

		}

		return spawner;
	}

	public virtual void StartGame()
	{

	}

	/// <summary>
	/// The guard means only the first call records the time and crashes the roads; later calls do
	/// nothing.
	/// </summary>
	public virtual void GameOver()
	{
		if (gameOver == false)
		{
			gameOver = true;
			gameOverTijd = Time.realtimeSinceStartup;

			foreach (Weg weg in wegen.Values)
			{
				weg.Crash();
			}
		}
	}


	/// <summary>
	/// Uses GUI calls, so it must run during Unity's OnGUI.
	/// </summary>
	public virtual void DrawGame()
	{
		foreach (Stoplicht stoplicht in stoplichten)
		{
			stoplicht.DrawStoplicht(cameraAudio, gameSizeFactor, positieFactor, leftBorderMenu, topBorderMenu);
		}

		// positieFactor / gameSizeFactor equals the constructor's unscaled factor, which makes it
		// a screen-pixel scale. The score label is 500 scaled pixels wide at the top right.
		GUI.Label(new Rect(Screen.width - 500 * positieFactor / gameSizeFactor, 0, 500 * positieFactor / gameSizeFactor, 150 * positieFactor / gameSizeFactor), score.ToString());

		// Only counts from 2 up to the last list index (7) are drawn. Higher counts show nothing,
		// which keeps the index in range.
		if (comboAantal > 1 && comboAantal <= comboTextures.Count - 1)
		{
			GUI.DrawTexture(new Rect(Screen.width - 1600 * positieFactor / gameSizeFactor, -10 * positieFactor / gameSizeFactor, comboTextures[comboAantal].width * positieFactor / gameSizeFactor, comboTextures[comboAantal].height * positieFactor / gameSizeFactor), comboTextures[comboAantal]);
		}

		if (gameOver)
		{
			// The background is drawn at twice the texture size, centered on screen.
			GUI.DrawTexture(new Rect(Screen.width / 2 - textBackgroundTexture.width * positieFactor / gameSizeFactor, Screen.height / 2 - textBackgroundTexture.height * positieFactor / gameSizeFactor, textBackgroundTexture.width * positieFactor / gameSizeFactor * 2, textBackgroundTexture.height * positieFactor / gameSizeFactor * 2), textBackgroundTexture, ScaleMode.ScaleAndCrop, true, 0);

			string title = "Game over";

			// The stored best is written only on unload, so during game over this compares the
			// live score with the previous record.
			if (HandigeFuncties.GetPlayerPrefInt("level" + levelNummer.ToString() + "_score") < score)
				title = "High score";

			// The shared skin's font size is enlarged for the title and reset on the next line;
			// without the reset, later labels would keep the large size.
			GUI.skin.label.fontSize = (int)(200f * positieFactor / gameSizeFactor);
			GUI.Label(new Rect(Screen.width / 2 - textBackgroundTexture.width * positieFactor / gameSizeFactor, Screen.height / 2 - textBackgroundTexture.height * positieFactor / gameSizeFactor, textBackgroundTexture.width * positieFactor / gameSizeFactor * 2, textBackgroundTexture.height * positieFactor / gameSizeFactor * 2), title);
			GUI.skin.label.fontSize = (int)(HandigeFuncties.DefaultFontSize() * positieFactor / gameSizeFactor);
			
		}
	}

	/// <summary>
	/// stap is the elapsed time in seconds for this update.
	/// </summary>
	public virtual void UpdateGame(float stap)
	{
		if (pauze == false)
		{
			// Detects when game time crosses a 30-second boundary. For example, gameTijd 29.9 with
			// stap 0.2 gives floor 0 < floor 1, so it fires once. A step that crosses two
			// boundaries still fires only once.
			if (Mathf.Floor(gameTijd / 30) < Mathf.Floor((gameTijd + stap) / 30))
			{
				Debug.Log("meer aankomsten" + gameTijd);
				this.VerversBanner();
				foreach (Weg weg in wegen.Values)
				{
					weg.VerhoogMoeilijkheid();
				}
			}

			// Time advances only after the boundary check, which must compare the old value with
			// the new one.
			gameTijd = gameTijd + stap;
			comboTijd = comboTijd + stap;

			// Update order is lights first, then spawners, then roads.
			foreach (Stoplicht stoplicht in stoplichten)
			{
				stoplicht.UpdateStoplicht(stap);
			}

			foreach (Spawner spawner in spawners)
			{
				spawner.UpdateSpawner();
			}

			foreach (Weg weg in wegen.Values)
			{
				weg.UpdateWeg(stap, positieFactor, leftBorderMenu, topBorderMenu);
			}
		}
	}

}
