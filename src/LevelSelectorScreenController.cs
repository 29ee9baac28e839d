/*
 * Switches between a level-selection panel and a loading panel, then loads the chosen scene in the
 * background while showing its progress. Awake finds the panels and two tween objects by tag so
 * that levelStart, run from Start, can show the selection view. LoadLevel hides that view, shows
 * the loading panel and starts Application.LoadLevelAsync. Update then copies async.progress onto
 * the slider and a percentage label. Each show or hide helper does nothing when its object was not
 * found.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectorScreenController : MonoBehaviour {

	public Slider LoadingLevel;
	public Text Loading;

	GameObject pnlLevelSelection;
	GameObject pnlLoadingLevel;

	//iTweenEffectObjects
	GameObject iTweenUpperObject;
	GameObject iTweenLowerObject;

	//asyncronous loading material
	AsyncOperation async; 
	bool loadingNextLevel;
	float loadedValue;

	void Awake(){

		pnlLevelSelection = GameObject.FindGameObjectWithTag ("pnlLevelSelection");
		pnlLoadingLevel = GameObject.FindGameObjectWithTag ("pnlLoadingLevel");

		iTweenUpperObject = GameObject.FindGameObjectWithTag ("iTweenUpperObject");
		iTweenLowerObject = GameObject.FindGameObjectWithTag ("iTweenLowerObject");

	}

	void Start(){
		levelStart ();
	}

	//levelStart
	public void levelStart(){
		deactivatePnlLoadingLevel();
		activatePnlLevelSelection ();
		activateiTweenUpperObject ();
		activateiTweenLowerObject ();

	}
	//loadLevel according to user selection
	public void LoadLevel(int levelNumber){

		deactivateiTweenUpperObject ();
		deactivateiTweenLowerObject ();
		deactivatePnlLevelSelection ();
		activatePnlLoadingLevel ();
		// This is set only after async is assigned in the same call, so Update never reads a null
		// async; the flag is never cleared, so updates run until the scene switches.
		loadingNextLevel = true;

		async = Application.LoadLevelAsync (levelNumber);
	}


	// Update is called once per frame
	void Update () {

		if (loadingNextLevel) {
			// progress runs from 0 to 1. For example, 0.456 sets the slider to 0.456 and the label
			// to "Loading 45%", because the int cast truncates.
			loadedValue = async.progress;

			// The percentage text is written only when the slider exists.
			if (LoadingLevel) {
				LoadingLevel.value = loadedValue;
				//in percent
				loadedValue = loadedValue * 100;

				int assignLoadedValues = (int)loadedValue;

				Loading.text = "Loading " + assignLoadedValues + "%";
			}

		}
	
	}

	//activate & de-activate level selection components
	private void activatePnlLevelSelection(){

		if (pnlLevelSelection) {
			pnlLevelSelection.SetActive (true);
		}
	
	}

	private void deactivatePnlLevelSelection(){

		if (pnlLevelSelection) {
			pnlLevelSelection.SetActive (false);
		}

	}

	private void activatePnlLoadingLevel(){

		if (pnlLoadingLevel) {
			pnlLoadingLevel.SetActive (true);
		}

	}

	private void deactivatePnlLoadingLevel(){

		if (pnlLoadingLevel) {
			pnlLoadingLevel.SetActive (false);
		}

	}

	private void activateiTweenUpperObject(){

		if (iTweenUpperObject) {
			iTweenUpperObject.SetActive (true);
		}

	}
	private void deactivateiTweenUpperObject(){

		if (iTweenUpperObject) {
			iTweenUpperObject.SetActive (false);
		}

	}

	private void activateiTweenLowerObject(){

		if (iTweenLowerObject) {
			iTweenLowerObject.SetActive (true);
		}

	}
	private void deactivateiTweenLowerObject(){

		if (iTweenLowerObject) {
			iTweenLowerObject.SetActive (false);
		}

	}
}
