// The engine's and the player's part: builds each screen's objects as its scene would, presses
// keys and buttons, steps frames and prints what each screen shows.
using System;
using AIBehavior;
using AIBehaviorExamples;
using UnityEngine;
using UnityEngine.UI;

// Each screen builds its objects first and then steps a frame, because Engine gives a behaviour
// its Awake and Start only inside Frame.
Console.WriteLine ("== Main menu ==");
MainMenuControllerScript menu = make<MainMenuControllerScript> ("MainMenu");
menu.gameObject.AddComponent<MainMenuAdScript> ();
menu.pnlMainMenuMain = new GameObject ("pnlMainMenuMain");
menu.pnlSettings = new GameObject ("pnlSettings");
menu.pnlQuitGame = new GameObject ("pnlQuitGame");
// The quit panel starts hidden, so the Escape step below can show it opening while the main panel
// closes.
menu.pnlQuitGame.SetActive (false);
menu.slidrSound = make<Slider> ("soundSlider");
menu.slidrMusic = make<Slider> ("musicSlider");
AudioSource music = make<AudioSource> ("backgroundMusicPlayer");
// The first frame runs every Awake and then every Start on the objects made above, so the slider
// values printed next are the ones set at start, not the float default of 0.
Engine.Frame ();
Console.WriteLine ("sound slider " + menu.slidrSound.value + ", music slider " + menu.slidrMusic.value);
menu.settingsButtonPressed ();
// The music volume is read only after a frame, so the scripts' FixedUpdate and Update have run
// with the new slider value.
menu.slidrMusic.value = 0.3f;
Engine.Frame ();
Console.WriteLine ("music volume " + music.volume);
// PlayerPrefs lives in memory for the whole run and Engine.Clear leaves it alone, so the volumes
// saved here, and the coins below, carry into later screens.
menu.backButtonPressed ();
Console.WriteLine ("saved SoundVolume " + PlayerPrefs.GetFloat ("SoundVolume") + ", MusicVolume " + PlayerPrefs.GetFloat ("MusicVolume"));
// A pressed key is down only during the next Frame: Frame copies it into keysDown at its start and
// clears keysDown at its end.
Engine.PressKey (KeyCode.Escape);
Engine.Frame ();
Console.WriteLine ("after Escape: main panel " + menu.pnlMainMenuMain.activeSelf + ", quit panel " + menu.pnlQuitGame.activeSelf);
menu.cancelButtonPressed ();
menu.rateButtonPressed ();
menu.playButtonPressed ();

// Clear empties the scene, pending Invoke calls, async loads and pressed keys and sets timeScale
// back to 1; game time and Application.loadedLevel carry on.
Engine.Clear ();
Console.WriteLine ("== Level selection ==");
// These panels get only a tag; FindGameObjectWithTag matches on the tag and skips inactive
// objects.
new GameObject ("pnlLevelSelection") { tag = "pnlLevelSelection" };
GameObject loadingPanel = new GameObject ("pnlLoadingLevel") { tag = "pnlLoadingLevel" };
LevelSelectorScreenController selector = make<LevelSelectorScreenController> ("LevelSelector");
selector.LoadingLevel = make<Slider> ("loadingSlider");
selector.Loading = make<Text> ("loadingText");
Engine.Frame ();
selector.LoadLevel (3);
Console.WriteLine ("loading panel " + loadingPanel.activeSelf);
// An async load raises its progress by 0.1 at the start of each of nine frames and sets
// loadedLevel on the tenth, so this loop prints one line of loading text per frame.
while (Application.loadedLevel != 3) {
	Engine.Frame ();
	Console.WriteLine (selector.Loading.text);
}
Console.WriteLine ("loaded level " + Application.loadedLevel);

Engine.Clear ();
Console.WriteLine ("== Gun shop ==");
// With 100 coins and a price of 60 the purchase leaves 40, and GunSelectionWeponScript saves
// AssaultRifleUnlocked as 1, the gun object's name plus Unlocked.
PlayerPrefs.SetInt ("coins", 100);
Text coinsLabel = make<Text> ("TotalCoins");
GunPurchaseManager shop = make<GunPurchaseManager> ("GunShop");
shop.currentBuyingGun = new GameObject ("AssaultRifle");
shop.currentBuyingGun.AddComponent<GunSelectionWeponScript> ();
shop.currentGunPrice = 60;
Engine.Frame ();
shop.acceptAndPurchaseGun ();
Console.WriteLine ("saved coins " + PlayerPrefs.GetInt ("coins") + ", label " + coinsLabel.text + ", AssaultRifleUnlocked " + PlayerPrefs.GetInt ("AssaultRifleUnlocked"));

Engine.Clear ();
Console.WriteLine ("== Level 1 ==");
// Scene 3 is recorded as loaded before the level's objects are made, as if they came from that
// scene.
Application.LoadLevel (3);
LevelManagerScript level = make<LevelManagerScript> ("LevelManager");
level.levelNumber = 1;
level.numberOfZombiesRequiredToKill = 2;
level.timeNeedToSurvive = 5;
level.coinsGivenOnLevelCompletion = 50;
level.zombieGetKilledLabel = make<Text> ("zombieLabel");
level.SurviveTimeLabel = make<Text> ("surviveLabel");
level.gameObject.AddComponent<TimeManagerScript> ();
UIManagerScript ui = make<UIManagerScript> ("UIManager");
ui.pauseMenuPannal = new GameObject ("pauseMenuPannal");
ui.gameOverMenuPannel = new GameObject ("gameOverMenuPannel");
ui.levelCompletedMenuPanel = new GameObject ("levelCompletedMenuPanel");
vp_FPPlayerDamageHandler player = make<vp_FPPlayerDamageHandler> ("Player");
Slider healthBar = make<Slider> ("playerHealthBar");
ReloadManager reload = make<ReloadManager> ("ReloadManager");
reload.assaultRifleClip = new GameObject ("assaultRifleClip");
reload.timeForRespawnClip = 10;
new GameObject ("levelMission") { tag = "levelMission" };
Text description = make<Text> ("levelMissionDescription");
ExampleGotHitComponent[] zombies = new ExampleGotHitComponent[2];
for (int i = 0; i < zombies.Length; i++) {
	// AIBehaviors holds the zombie's health and sets it to maxHealth 100 in its Awake, which runs
	// on the next frame; the hit component sits on the same object to receive Damage messages.
	zombies[i] = make<AIBehaviors> ("Zombie").gameObject.AddComponent<ExampleGotHitComponent> ();
	zombies[i].coinsGivenOnDeath = 5;
}
// The health is set before the first frame, so the level's Start and every Update already see 0.8.
player.CurrentHealth = 0.8f;
// Run(1) steps 50 frames of 0.02 s.
Engine.Run (1);
Console.WriteLine ("mission: " + description.text);
Console.WriteLine ("killed " + level.zombieGetKilledLabel.text + ", survived " + level.SurviveTimeLabel.text + ", health bar " + healthBar.value);
// The printed timeScale shows whether the pause has stopped game time, since Frame adds 0.02 s
// times timeScale and Invoke calls fall due by that time.
Engine.PressKey (KeyCode.Escape);
Engine.Frame ();
Console.WriteLine ("after Escape: pause panel " + ui.pauseMenuPannal.activeSelf + ", timeScale " + Time.timeScale);
ui.resumeButtonPressed ();
foreach (ExampleGotHitComponent zombie in zombies) {
	// SendMessage calls Damage on every enabled behaviour of an active object; AIBehaviors has no
	// Damage method, so only the hit component answers, and 100 equals the full health.
	zombie.gameObject.SendMessage ("Damage", 100f);
}
// The loop has no frame limit and ends only when the level-complete panel turns active.
while (!ui.levelCompletedMenuPanel.activeSelf) {
	Engine.Frame ();
}
Console.WriteLine ("killed " + level.zombiesGetKilled + ", survived " + level.survivedTime + " s, coins " + PlayerPrefs.GetInt ("coins") + ", LevelsUnlocked " + PlayerPrefs.GetInt ("LevelsUnlocked"));
Console.WriteLine ("level-complete panel " + ui.levelCompletedMenuPanel.activeSelf + ", pause panel " + ui.pauseMenuPannal.activeSelf + ", game-over panel " + ui.gameOverMenuPannel.activeSelf);
ui.loadNextLevel ();

//a tagged object with one component, as a scene holds it
static T make<T> (string tag) where T : Component, new() {
	// GameObject's constructor adds the object to Engine's scene, so this component gets Awake and
	// Start on the next Frame; name and tag are the same string.
	GameObject obj = new GameObject (tag) { tag = tag };
	return obj.AddComponent<T> ();
}
