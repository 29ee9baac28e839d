/*
 * Drives the game's scripts through the engine's frame loop and checks what they leave behind:
 * panels, labels, saved PlayerPrefs values, timeScale and the loaded scene. Each test starts from
 * an empty scene and empty saved values. It builds the objects a screen's scene would hold, often
 * through startLevel or startClips, then steps frames, presses keys or calls button handlers.
 * Every Frame is 0.02 s of game time scaled by timeScale, so the number of Frame and Run calls
 * decides when an Invoke falls due.
 */
using AIBehavior;
using AIBehaviorExamples;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//the engine stand-in is static
[assembly: CollectionBehavior (DisableTestParallelization = true)]

//one test a job, through the scripts on the engine stand-in, then the rules they rest on
public class ScriptTests {
	/// <summary>
	/// Set by startLevel so the level tests can read the level's and UI's state and the mission and
	/// counter objects.
	/// </summary>
	LevelManagerScript level;
	UIManagerScript ui;
	GameObject mission;
	Text description;
	GameObject zombieCounter;
	GameObject timeCounter;

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one; Engine's game time
	/// and Application.loadedLevel are not reset, so timings count from each test's own frames.
	/// </summary>
	public ScriptTests () {
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
	}

	static T make<T> (string tag) where T : Component, new() {
		GameObject obj = new GameObject (tag) { tag = tag };
		return obj.AddComponent<T> ();
	}

	//a level's objects as its scene holds them, after the first frame
	void startLevel (int levelNumber, int kills, int seconds) {
		level = make<LevelManagerScript> ("LevelManager");
		level.levelNumber = levelNumber;
		level.numberOfZombiesRequiredToKill = kills;
		level.timeNeedToSurvive = seconds;
		level.coinsGivenOnLevelCompletion = 50;
		// The timer goes on the level's own object, where level.GetComponent finds it.
		level.gameObject.AddComponent<TimeManagerScript> ();
		ui = make<UIManagerScript> ("UIManager");
		ui.pauseMenuPannal = new GameObject ("pause");
		ui.gameOverMenuPannel = new GameObject ("gameOver");
		ui.levelCompletedMenuPanel = new GameObject ("levelCompleted");
		make<vp_FPPlayerDamageHandler> ("Player");
		mission = new GameObject ("levelMission") { tag = "levelMission" };
		description = make<Text> ("levelMissionDescription");
		// Both counter canvases start active; the tests check which one the level hides for its
		// goal.
		zombieCounter = new GameObject ("ZombieShowCanvous") { tag = "ZombieShowCanvous" };
		timeCounter = new GameObject ("TimeShowCanvous") { tag = "TimeShowCanvous" };
		// One frame runs every Awake and then every Start, so mission text and counters are set by
		// the time this returns.
		Engine.Frame ();
	}

	[Fact]
	public void mainMenuLoadsDefaultVolumesSavesThemOnBackAndEscapeOpensQuitPanel () {
		MainMenuControllerScript menu = make<MainMenuControllerScript> ("MainMenu");
		menu.pnlMainMenuMain = new GameObject ("main");
		menu.pnlQuitGame = new GameObject ("quit");
		menu.pnlQuitGame.SetActive (false);
		menu.slidrSound = make<Slider> ("sound");
		menu.slidrMusic = make<Slider> ("music");
		AudioSource music = make<AudioSource> ("backgroundMusicPlayer");
		Engine.Frame ();
		// With PlayerPrefs cleared by the constructor, 0.5 and 0.05 are the values the menu gives
		// the sliders when nothing is saved.
		Assert.Equal (0.5f, menu.slidrSound.value);
		Assert.Equal (0.05f, menu.slidrMusic.value);

		menu.settingsButtonPressed ();
		menu.slidrMusic.value = 0.3f;
		Engine.Frame ();
		Assert.Equal (0.3f, music.volume);
		menu.backButtonPressed ();
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("SoundVolume"));
		Assert.Equal (0.3f, PlayerPrefs.GetFloat ("MusicVolume"));

		Engine.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (menu.pnlQuitGame.activeSelf);
		Assert.False (menu.pnlMainMenuMain.activeSelf);
	}

	[Fact]
	public void levelSelectionShowsLoadingProgressUntilTheLevelIsLoaded () {
		GameObject selection = new GameObject ("selection") { tag = "pnlLevelSelection" };
		GameObject loading = new GameObject ("loading") { tag = "pnlLoadingLevel" };
		LevelSelectorScreenController selector = make<LevelSelectorScreenController> ("LevelSelector");
		selector.LoadingLevel = make<Slider> ("bar");
		selector.Loading = make<Text> ("label");
		Engine.Frame ();
		// The loading panel is active when made; after the first frame it is hidden.
		Assert.False (loading.activeSelf);

		selector.LoadLevel (3);
		Assert.True (loading.activeSelf);
		Assert.False (selection.activeSelf);
		// Frame raises progress before Update, so one frame after LoadLevel the text and slider
		// already show 0.1.
		Engine.Frame ();
		Assert.Equal ("Loading 10%", selector.Loading.text);
		Assert.Equal (0.1f, selector.LoadingLevel.value);
		// 0.16 s is 8 frames, nine in all since LoadLevel, so progress stops at 0.9; the load
		// completes only on the tenth frame.
		Engine.Run (0.16f);
		Assert.Equal ("Loading 90%", selector.Loading.text);
		Assert.NotEqual (3, Application.loadedLevel);
		Engine.Frame ();
		Assert.Equal (3, Application.loadedLevel);
	}

	[Theory]
	[InlineData (0, 2)]
	[InlineData (7, 7)]
	public void killGoalCompletesTheLevelUnlocksNextAndRewardsOnce (int unlocked, int unlockedAfter) {
		// From 0, completing level 1 saves 2 unlocked levels, while a saved 7 stays 7, so a higher
		// count is not lowered.
		PlayerPrefs.SetInt ("LevelsUnlocked", unlocked);
		PlayerPrefs.SetInt ("coins", 10);
		startLevel (1, 2, 0);
		Assert.Equal ("you need to kill 2 zombies to complete this mission", description.text);
		Assert.True (zombieCounter.activeSelf);
		Assert.False (timeCounter.activeSelf);

		level.increaseKilledZombie ();
		Engine.Frame ();
		Assert.False (ui.levelCompletedMenuPanel.activeSelf);
		level.increaseKilledZombie ();
		// Run(1) steps 50 frames, yet coins end at 60 = 10 + 50, so the reward is paid once rather
		// than every frame.
		Engine.Run (1);
		Assert.True (ui.levelCompletedMenuPanel.activeSelf);
		Assert.Equal (unlockedAfter, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.Equal (60, PlayerPrefs.GetInt ("coins"));
	}

	[Fact]
	public void surviveGoalCompletesWhenTheSecondsReachItAndPauseStopsTheCount () {
		startLevel (1, 0, 5);
		TimeManagerScript timer = level.GetComponent<TimeManagerScript> ();
		Assert.Equal ("you need to survive 5 seconds to complete this mission", description.text);
		// 75 frames: the first count falls due 1 s after Start, so at 1.52 s of game time one
		// second is counted.
		Engine.Run (1.5f);
		ui.pausedButtonPressed ();
		// With timeScale 0 game time stops, so the Invoke chain waits through these 250 frames and
		// the count stays at 1.
		Engine.Run (5);
		Assert.Equal (1, timer.timeSurvived);

		ui.resumeButtonPressed ();
		// The 500-frame cap ends the loop even if the count never reaches 5; from 1.52 s the count
		// reaches 5 at 5.0 s of game time.
		for (int frame = 0; frame < 500 && timer.timeSurvived < 5; frame++) {
			Engine.Frame ();
		}
		Assert.Equal (5, timer.timeSurvived);
		// Completion comes one frame after the fifth second is counted.
		Assert.False (level.doneLevel);
		Engine.Frame ();
		Assert.True (level.doneLevel);
		Assert.True (ui.levelCompletedMenuPanel.activeSelf);
		//the mission panel hid at 3.5 s without stopping the count
		Assert.False (mission.activeSelf);
	}

	[Fact]
	public void inLevelMenusPauseResumeGameOverAndLoadNextLevel () {
		GameObject pistol = new GameObject ("pistol") { tag = "pistol" };
		startLevel (1, 5, 0);
		pistol.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		Engine.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.Equal (0f, Time.timeScale);
		Assert.True (ui.pauseMenuPannal.activeSelf);
		Assert.False (ui.gameOverMenuPannel.activeSelf || ui.levelCompletedMenuPanel.activeSelf);

		ui.resumeButtonPressed ();
		Assert.Equal (1f, Time.timeScale);
		Assert.False (ui.pauseMenuPannal.activeSelf);
		// The pistol's scale is still 0.5 after these 70 frames and back to 1 within the next 5.
		Engine.Run (1.4f);
		Assert.Equal (0.5f, pistol.transform.localScale.x);
		Engine.Run (0.1f);
		Assert.Equal (1f, pistol.transform.localScale.x);

		ui.playerDiedGameOver ();
		Assert.True (ui.gameOverMenuPannel.activeSelf);
		//Escape does not pause a lost game
		Engine.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.False (ui.pauseMenuPannal.activeSelf);
		Assert.Equal (1f, Time.timeScale);

		// Level 1 loads scene index 4, and level 10 loads index 2.
		ui.loadNextLevel ();
		Assert.Equal (4, Application.loadedLevel);
		ui.levelNumber = 10;
		ui.loadNextLevel ();
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void gunPurchaseTakesThePriceSavesTheGunAndClosesThePanels () {
		PlayerPrefs.SetInt ("coins", 100);
		Text label = make<Text> ("TotalCoins");
		Button left = make<Button> ("gunLeftMovementButton");
		// The left arrow starts disabled, so the last assertion shows the purchase enables it
		// again.
		left.interactable = false;
		GunPurchaseManager shop = make<GunPurchaseManager> ("GunShop");
		shop.pnlAcceptBuyGun = new GameObject ("accept");
		shop.currentBuyingGun = new GameObject ("Revolver");
		shop.currentBuyingGun.AddComponent<GunSelectionWeponScript> ();
		shop.currentGunPrice = 60;
		Engine.Frame ();

		shop.acceptAndPurchaseGun ();
		Assert.Equal (40, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ("40", label.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("RevolverUnlocked"));
		Assert.False (shop.pnlAcceptBuyGun.activeSelf);
		Assert.True (left.interactable);
	}

	//clip prefabs are kept inactive, so only spawned clips are found
	GameObject startClips (int weapon) {
		PlayerPrefs.SetInt ("CurrentWeapon", weapon);
		make<vp_FPPlayerDamageHandler> ("Player").transform.position = new Vector3 (1f, 2f, 3f);
		ReloadManager reload = make<ReloadManager> ("ReloadManager");
		reload.pistolClip = new GameObject ("pistolClip") { tag = "clip" };
		reload.revolverClip = new GameObject ("revolverClip") { tag = "clip" };
		reload.pistolClip.SetActive (false);
		reload.revolverClip.SetActive (false);
		reload.timeForRespawnClip = 10;
		Engine.Frame ();
		// Instantiate copies the name and tag into a new active object, so a found clip is named
		// after its prefab.
		return GameObject.FindGameObjectWithTag ("clip");
	}

	[Fact]
	public void ammoClipForTheSavedWeaponAppearsAtThePlayerAndRespawns () {
		GameObject clip = startClips (2);
		Assert.Equal ("revolverClip", clip.name);
		Assert.Equal (new Vector3 (1f, 2f, 3f), clip.transform.position);
		//picked up
		clip.SetActive (false);
		// Run(9.9) steps 495 frames with no clip, and the next 5 frames bring one back, matching
		// timeForRespawnClip of 10 s.
		Engine.Run (9.9f);
		Assert.Null (GameObject.FindGameObjectWithTag ("clip"));
		Engine.Run (0.1f);
		Assert.Equal ("revolverClip", GameObject.FindGameObjectWithTag ("clip").name);
	}

	[Fact]
	public void noAmmoClipForAnUnknownWeapon () {
		// Weapon 7 matches no clip, neither at start nor after the 10 s respawn time.
		Assert.Null (startClips (7));
		Engine.Run (10);
		Assert.Null (GameObject.FindGameObjectWithTag ("clip"));
	}

	[Fact]
	public void lethalDamageGivesCoinsThenTheEnemyDiesAndCountsAsAKill () {
		PlayerPrefs.SetInt ("coins", 40);
		// The zombie is made before startLevel so that its Awake, in that first frame, sets health
		// to maxHealth 100.
		AIBehaviors fsm = make<AIBehaviors> ("Zombie");
		ExampleGotHitComponent enemy = fsm.gameObject.AddComponent<ExampleGotHitComponent> ();
		enemy.coinsGivenOnDeath = 5;
		enemy.die = new AnimationClip { length = 2f };
		startLevel (1, 5, 0);

		// SendMessage reaches every behaviour with a Damage method, and the 30 comes off 100,
		// leaving 70 with no coins and no kill.
		fsm.gameObject.SendMessage ("Damage", 30f);
		Engine.Run (3);
		Assert.Equal (70f, fsm.GetHealthValue ());
		Assert.Equal (40, PlayerPrefs.GetInt ("coins"));
		Assert.True (fsm.gameObject.activeSelf);
		Assert.Equal (0, level.zombiesGetKilled);

		// The other 70 is lethal: the 5 coins arrive at once, before any frame, while the object
		// stays active until the 2 s die clip has run.
		fsm.gameObject.SendMessage ("Damage", 70f);
		Assert.Equal (45, PlayerPrefs.GetInt ("coins"));
		// Run(1.9) steps 95 frames and the zombie is still active; 5 more reach 2 s, when it
		// hides, health returns to 100 and the level counts one kill.
		Engine.Run (1.9f);
		Assert.True (fsm.gameObject.activeSelf);
		Engine.Run (0.1f);
		Assert.False (fsm.gameObject.activeSelf);
		Assert.Equal (100f, fsm.GetHealthValue ());
		Assert.Equal (1, level.zombiesGetKilled);
	}
}
