using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu: panel switching, sound and music sliders saved in PlayerPrefs, store links and
/// interstitial ads.
/// </summary>
public class MainMenuControllerScript : MonoBehaviour {

	public GameObject pnlMainMenuMain;
	public GameObject pnlSettings;
	public GameObject pnlQuitGame;
	public Slider slidrSound;
	public Slider slidrMusic;

	//setting sound & music
	float soundSliderValue;
	float musicSliderValue;

	//ads
	MainMenuAdScript adsScript;

	bool showingSetting;
	GameObject backgroundMusicPlayer;

	AudioSource backgroundMusicSource;

	// Use this for initialization
	void Start () {
	
		//to activate mainMenu
		activatePnlMainMenu();

		//deactivate pnl settings
		deactivatePnlSettings();

		// Saved volumes are loaded into the sliders. When none are saved, sound defaults to 0.5
		// and music to 0.05.
		getSoundAndMusicSoundValuePlayerPrefs ();
		setSoundAndMusicSound ();

		//add script for ads
		adsScript = GetComponent<MainMenuAdScript>();

		backgroundMusicPlayer = GameObject.FindGameObjectWithTag ("backgroundMusicPlayer");

		if(backgroundMusicPlayer){
			backgroundMusicSource = backgroundMusicPlayer.GetComponent<AudioSource> ();
		}

		showingSetting = false;

		AdmobAd.Instance ().LoadInterstitialAd (true);
	}
	
	//exiting game on pressing escape key
	void Update () {
		// Escape opens the quit-confirmation panel rather than exiting; only quitGame calls
		// Application.Quit.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			quitGameButtonPressed ();
		}

		//setting sound while setting enable
		if (showingSetting) {

			// While settings are open, the music slider sets the background volume live, before
			// anything is saved.
			if(slidrMusic && backgroundMusicPlayer && backgroundMusicSource)
				backgroundMusicSource.volume = slidrMusic.value;
		}
	}

	//play game button pressed
	public void playButtonPressed(){
		Application.LoadLevel (1);	
	}
	//rateButtonPressed
	public void rateButtonPressed(){

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.torretix.zombies.frontier.attack.survival.shooter");
	}
	//moreGameButtonPressed
	public void moreGameButtonPressed(){

		Application.OpenURL ("https://play.google.com/store/apps/dev?id=1234567890123456789");
	}

	//cancelButtonPressed
	public void cancelButtonPressed(){
		//activate main main pannel
		activatePnlMainMenu();

		//deactivate settings pannel
		deactivatePnlSettings();

		deactivatePnlQuitGame ();

		// Leaving a panel through cancel shows an interstitial; the settings back button does not.
		AdmobAd.Instance ().ShowInterstitialAd ();
		AdmobAd.Instance ().LoadInterstitialAd (true);
	}

	//quitGame
	public void quitGame(){
		Application.Quit ();
	}
	//quitGameButtonPressed
	private void quitGameButtonPressed(){
		//for deactivating
		deactivatePnlMainMenu();
		deactivatePnlSettings ();

		//for activating
		activatePnlQuitGame ();

		//don't go to setting back
		showingSetting = false;
	}
	//setting button pressed
	public void settingsButtonPressed(){

		//deactivate main main pannel
		deactivatePnlMainMenu();

		//activate settings pannel
		activatePnlSettings();

		//settings are showing
		showingSetting = true;
	}
	//back button
	public void backButtonPressed(){
		// Only back saves the slider values. Leaving through cancel does not save them, but music
		// volume already applied live stays for this session.
		getSoundAndMusicSound ();
		setSoundAndMusicSoundValuePlayerPrefs ();
		//activate main main pannel
		activatePnlMainMenu();

		//deactivate settings pannel
		deactivatePnlSettings();

		//do not back to setting
		showingSetting = false;
	}

	//get sound & music setting
	void getSoundAndMusicSound(){

		if (slidrMusic) {
			musicSliderValue = slidrMusic.value;
		}

		if (slidrSound) {
			soundSliderValue = slidrSound.value;
		}
	}

	//setting
	void setSoundAndMusicSound(){

		if (slidrMusic) {
			slidrMusic.value = musicSliderValue;
		}

		if (slidrSound) {
			slidrSound.value = soundSliderValue;
		}
	}

	//set playerPrefs
	void setSoundAndMusicSoundValuePlayerPrefs(){
		PlayerPrefs.SetFloat ("SoundVolume", soundSliderValue);
		PlayerPrefs.SetFloat ("MusicVolume", musicSliderValue);
	}

	//get playerPrefs value
	void getSoundAndMusicSoundValuePlayerPrefs(){
		soundSliderValue = PlayerPrefs.GetFloat ("SoundVolume", 0.5f);
		musicSliderValue = PlayerPrefs.GetFloat ("MusicVolume", 0.05f);
	}
	

	//PnlMainMenuMain component activate and deactivate
	private void deactivatePnlMainMenu(){
		if(pnlMainMenuMain){
			pnlMainMenuMain.SetActive(false);
		}
	}

	//PnlSettiings component activate and deactivate
	private void deactivatePnlSettings(){
		if (pnlSettings) {
			pnlSettings.SetActive (false);
		}
	}

	//to Activate 
	private void activatePnlMainMenu(){
		if (pnlMainMenuMain) {
			pnlMainMenuMain.SetActive (true);
		}
	}

	//activate pnlsetings
	private void activatePnlSettings(){
		if (pnlSettings) {
			pnlSettings.SetActive (true);
		}
	}

	private void deactivatePnlQuitGame(){

		if (pnlQuitGame) {
			pnlQuitGame.SetActive (false);
		}
	}

	private void activatePnlQuitGame(){

		if (pnlQuitGame) {
			pnlQuitGame.SetActive (true);
		}
	}

	//searchGameFromButtonPressed
	public void searchGame1Button(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.torretix.animator.animation.finger.fight");
	}

	public void searchGame2Button(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.torretix.gangster.city.racing.criminal.mafia");
	}

	public void searchGame3Button(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.torretix.gunship.battle.commando.helicopter.shooting");
	}
}
