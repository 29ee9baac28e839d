using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Drives the in-level pause, game-over and level-complete panels. Each state method sets exactly
/// one of gamePaused, gameOver and levelCompleted to true and clears the other two.
/// </summary>
public class UIManagerScript : MonoBehaviour {

	public GameObject pauseButton;

	//pauseMenuPannal
	public GameObject pauseMenuPannal;
	public GameObject gameOverMenuPannel;
	public GameObject levelCompletedMenuPanel;

	public GameObject playerGameObject;
	public GameObject playerUIGameObject;

	bool gamePaused;
	bool gameOver;
	public bool levelCompleted;

	public int levelNumber;
	int incrementer;

	GameObject levelManager;

	GameObject timeShowCanvous;
	GameObject zombieShowCanvous;

	//all weapons game objects
	GameObject pistol;
	GameObject revolver;
	GameObject mechineGun;
	GameObject assaultRifle;
	GameObject sniperRifle;

	//player health bar & assigning current health to control
	GameObject objPlayerHealthBar;
	vp_FPPlayerDamageHandler playerHealthScript;
	Slider PlayerHealthBar; 

	// Use this for initialization
	void Awake () {

		//guns
		pistol = GameObject.FindGameObjectWithTag ("pistol");
		revolver = GameObject.FindGameObjectWithTag ("revoler");
		mechineGun = GameObject.FindGameObjectWithTag ("mechineGun");
		assaultRifle = GameObject.FindGameObjectWithTag ("assaultRifle");
		sniperRifle = GameObject.FindGameObjectWithTag ("sniperRifle");

		//find sliders 
		objPlayerHealthBar = GameObject.FindGameObjectWithTag ("playerHealthBar");

		// The health bar is optional. Update only writes to it when both the slider and the damage
		// handler were found.
		if (objPlayerHealthBar) {
			PlayerHealthBar = objPlayerHealthBar.GetComponent<Slider> ();
		
		}

		//find and assign the health of the player
		playerGameObject = GameObject.FindGameObjectWithTag ("Player");

		if (playerGameObject) {
			playerHealthScript = playerGameObject.GetComponent<vp_FPPlayerDamageHandler> ();
		}

	}

	/// <summary>
	/// FindGameObjectWithTag only returns active objects, so the player and player UI must be found
	/// here while still active. After deactivatePlayerComponents they could not be looked up again.
	/// </summary>
	void Start(){
		playerGameObject = GameObject.FindGameObjectWithTag ("Player");
		playerUIGameObject = GameObject.FindGameObjectWithTag ("PlayerUICostom");

		//deactivating Pause Pannel
		if(pauseMenuPannal)
			pauseMenuPannal.SetActive(false);

		if (gameOverMenuPannel)
			gameOverMenuPannel.SetActive (false);

		if (levelCompletedMenuPanel)
			levelCompletedMenuPanel.SetActive (false);

		levelManager = GameObject.FindGameObjectWithTag ("LevelManager");
		// A LevelManager-tagged object must exist in the scene. Without it this line throws and
		// the rest of Start is skipped.
		levelNumber = levelManager.GetComponent<LevelManagerScript> ().levelNumber;

		 timeShowCanvous = GameObject.FindGameObjectWithTag ("TimeShowCanvous");
		zombieShowCanvous = GameObject.FindGameObjectWithTag ("ZombieShowCanvous");

		int numberOfZombiesRequired = levelManager.GetComponent<LevelManagerScript> ().numberOfZombiesRequiredToKill;
		int timeSurviveNeeded = levelManager.GetComponent<LevelManagerScript> ().timeNeedToSurvive;

		// A zero target means this level has no such mission, so its counter display is hidden.
		if (numberOfZombiesRequired == 0 && zombieShowCanvous) {
				zombieShowCanvous.SetActive (false);
		}

		if (timeSurviveNeeded == 0 &&  timeShowCanvous) {
			timeShowCanvous.SetActive (false);
		}

		// Offset added to this level's number to get the scene index of the next level; see
		// loadNextLevel.
		incrementer = 3;
	
		//guns
		pistol = GameObject.FindGameObjectWithTag ("pistol");
		revolver = GameObject.FindGameObjectWithTag ("revoler");
		mechineGun = GameObject.FindGameObjectWithTag ("mechineGun");
		assaultRifle = GameObject.FindGameObjectWithTag ("assaultRifle");
		sniperRifle = GameObject.FindGameObjectWithTag ("sniperRifle");

		//find sliders 
		objPlayerHealthBar = GameObject.FindGameObjectWithTag ("playerHealthBar");

		if (objPlayerHealthBar) {
			PlayerHealthBar = objPlayerHealthBar.GetComponent<Slider> ();

		}

		// Preloads an interstitial so the first pause, game over or level change has one ready.
		// Every Show below is followed by a Load to queue the next ad.
		AdmobAd.Instance ().LoadInterstitialAd (true);
	}

	// Update is called once per frame
	void Update () {

		//check while gameis running and stopped
		//to stop the game pause button pressed
		if (Input.GetKeyDown (KeyCode.Escape) && !levelCompleted && !gameOver) {
			// Escape is ignored once the level is won or lost. Otherwise pausing would switch off
			// the result panel in favour of the pause menu.
			pausedButtonPressed ();
		}

		//checking playerhealth
		if (playerHealthScript && PlayerHealthBar) {
			// The raw CurrentHealth goes straight into the slider, so the slider's min and max
			// must match the player's health scale.
			PlayerHealthBar.value = playerHealthScript.CurrentHealth;
		}
	
	}

	//pausedButtonPressed
	public void pausedButtonPressed(){

		// Repeated presses while paused do nothing; only resumeButtonPressed clears gamePaused.
		if (!gamePaused) {

			AdmobAd.Instance ().ShowInterstitialAd ();
			AdmobAd.Instance ().LoadInterstitialAd (true);

			gamePaused = true;
			gameOver = false;
			levelCompleted = false;

			//deactivate gameOver Pannel
			deactivateGameOverPannel ();

			//delect pause button
			deactivatePauseButton ();

			//deactivate player
			deactivatePlayerComponents ();

			//deactivate level Completion Pannel
			deactivateLevelCompletionPanel ();

			//active PausePannel
			activatePausePannel ();

			// At timeScale 0, FixedUpdate and Invoke timers stop, which includes
			// LevelManagerScript's mission checks, until resume sets it back to 1.
			Time.timeScale = 0;

		}
	}
	

	//ResumeButtonPressed
	public void resumeButtonPressed(){

		if (gamePaused) {
			// Time is restored before the delayed Invoke is scheduled, because Invoke counts
			// scaled time and would never fire at timeScale 0.
			Time.timeScale = 1;
			gameOver = false;
			gamePaused = false;
			levelCompleted = false;

			//deactivate Pause Pannel
			deactivatePausePannel ();

			//deactivateGameOverPannel
			deactivateGameOverPannel ();

			//deactivate Level completion pannel
			deactivateLevelCompletionPanel ();

			//activate pause button
			activatePauseButton ();

			//activat player
			activatePlayerComponents ();

			//reset the guns scale
			Invoke ("setGunsScale", 1.5f);
		}
	}

	//player died Game Over
	public void playerDiedGameOver(){
		print ("playerDiedGameOver Function");
		// Unlike pausing, game over leaves timeScale unchanged, so the scene keeps running behind
		// the panel.
		gameOver = true;
		gamePaused = false;
		levelCompleted = false;

		//deactivate pause button
		deactivatePauseButton ();

		//deactivate pause pannel
		deactivatePausePannel ();

		//deactivate player components
		deactivatePlayerComponents ();

		//deactivating level completion panel
		deactivateLevelCompletionPanel ();

		//activate game over pannel
		activateGameOverPannel();

		AdmobAd.Instance ().ShowInterstitialAd ();
		AdmobAd.Instance ().LoadInterstitialAd (true);
	}

	//level completion gui show
	public void levelCompletedGUIShow(){

		gameOver = false;
		gamePaused = false;
		levelCompleted = true;

		//deawctivate pause button
		deactivatePauseButton ();

		//deactivating pause pannel
		deactivatePausePannel ();

		//deactivate player Objects
		deactivatePlayerComponents ();

		//deactivate game over pannel
		deactivateGameOverPannel ();

		//activate ;level completion
		activateLevelCompletionPannel ();

		print ("Function : levelCompletedGUIShow");
	}
	//RestartButtonPressedFunction
	public void restartButtonPressed(){

		//resume time & reload level
		Time.timeScale = 1;
		// A restart from the pause menu skips the ad, because pausing already showed one.
		if (!gamePaused) {
			AdmobAd.Instance ().ShowInterstitialAd ();
			AdmobAd.Instance ().LoadInterstitialAd (true);
		}
		// Reloading the current scene resets all state held by these scripts.
		Application.LoadLevel (Application.loadedLevel);
	}

	//load MainMenu
	public void loadMainMenu(){

		Time.timeScale = 1;
		AdmobAd.Instance ().ShowInterstitialAd ();
		AdmobAd.Instance ().LoadInterstitialAd (true);
		// Scene 0 is the main menu.
		Application.LoadLevel (0);
	}
	//nextLevel
	public void loadNextLevel(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		AdmobAd.Instance ().LoadInterstitialAd (true);
		Time.timeScale = 1;
		// With incrementer 3, level 4 gives scene index 7.
		int nextLevelNumber = levelNumber + incrementer;

		// After level 10 the game returns to scene 2 instead of loading a next level.
		if (levelNumber == 10) {
			//go to level selection
			AdmobAd.Instance ().ShowInterstitialAd ();
			AdmobAd.Instance ().LoadInterstitialAd (true);
			Application.LoadLevel (2);
		} else {
			//go to next level
			AdmobAd.Instance ().ShowInterstitialAd ();
			AdmobAd.Instance ().LoadInterstitialAd (true);
			print ("nextLevelNumber" + nextLevelNumber);
			Application.LoadLevel (nextLevelNumber);
		}

	}
	//deactivatePauseButton
	private void deactivatePauseButton(){

			if (pauseButton) {
				pauseButton.SetActive (false);
			}
	}
	//activatePauseButton
	private void activatePauseButton(){

		if (pauseButton) {
			pauseButton.SetActive (true);
		}

	}
	//deactivatePlayerComponents
	private void deactivatePlayerComponents(){
			

			if (playerUIGameObject) {
				playerUIGameObject.SetActive (false);
			}


			if(playerGameObject){
				playerGameObject.SetActive (false);
			}
	}
	//activatePlayerComponents
	private void activatePlayerComponents(){
			if (playerUIGameObject) {
				playerUIGameObject.SetActive (true);
			}


			if(playerGameObject){
				playerGameObject.SetActive (true);
			}
	}

	//deactivate Pause Pannel
	private void deactivatePausePannel(){
		//deactivating Pause Pannel
		if(pauseMenuPannal)
			pauseMenuPannal.SetActive(false);
	}

	//activate Pause Pannel
	private void activatePausePannel(){
		//activating Pause Pannel
		if(pauseMenuPannal)
			pauseMenuPannal.SetActive(true);
	}
	//deactivate gameOverPannel
	private void deactivateGameOverPannel(){
		//deactivating game over Pannel
		if(gameOverMenuPannel)
			gameOverMenuPannel.SetActive(false);
	}

	//activate game over Pannel
	private void activateGameOverPannel(){
		//activating game over Pannel
		if(gameOverMenuPannel)
			gameOverMenuPannel.SetActive(true);
	}

	//activate level completino pannel
	private void activateLevelCompletionPannel(){
		//activating level completion Pannel
		if(levelCompletedMenuPanel)
			levelCompletedMenuPanel.SetActive(true);
	}

	//deactivate level completino pannel
	private void deactivateLevelCompletionPanel(){
		//deactivating level completion Pannel
		if(levelCompletedMenuPanel)
			levelCompletedMenuPanel.SetActive(false);
	}

	public bool getGameOver(){
		return gameOver;
	}

	//setGunsScale
	void setGunsScale(){
		// CancelInvoke with no argument drops every pending Invoke on this component, not just
		// this one.
		CancelInvoke ();

		// Restores unit scale on every gun found, 1.5 s of running time after resume.
		if (pistol) {
			pistol.transform.localScale = Vector3.one;

		}

		if (revolver) {
			revolver.transform.localScale = Vector3.one;

		}

		if (mechineGun) {
			mechineGun.transform.localScale = Vector3.one;

		}

		if (assaultRifle) {
			assaultRifle.transform.localScale = Vector3.one;

		}

		if (sniperRifle) {
			sniperRifle.transform.localScale = Vector3.one;

		}

	}
}
