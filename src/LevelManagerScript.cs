/*
 * Tracks a level's mission goals (a zombie kill count and a survival time), shows progress on two
 * labels, and on completion unlocks the next level, adds coins in PlayerPrefs and asks
 * UIManagerScript to show the completion screen. Start decides which goals are active, where a
 * value of zero means that goal is not required, writes the mission text and hides the mission
 * panel after 3.5 seconds. FixedUpdate copies the survived time from the TimeManagerScript on the
 * same object. It reads the kill count that increaseKilledZombie raises, and fires completion once
 * both goals are met.
 */
using UnityEngine;

using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour {

	public int zombiesRequiredToKill;
	public int timeToSurvive;
	//for comparing
	bool doneZombies;
	bool doneSurviveTime;
	public bool doneLevel;

	//Mission Variables

	public int numberOfZombiesRequiredToKill;
	public int timeNeedToSurvive;

	//get zombies Killed
	public int zombiesGetKilled;

	//condition variables
	bool zombiesKillingDone;
	bool surviveTimeDone;

	public int survivedTime;
	public bool surviveTime;
	public bool zombieKilling;

	public Text zombieGetKilledLabel;
	public Text SurviveTimeLabel;


	bool zombiesNeedToKill;
	bool needToSurviveTime;

	TimeManagerScript timeManager;

	public int levelNumber;
	public int coinsGivenOnLevelCompletion;
	bool coinsAddedOnLevelCompletion;

	GameObject UIManagerObject;

	bool doneCallingLevelCompletionGUI;
	//Label mission

	GameObject objLevelMissionDescription;
	Text levelMissionDescription;
	GameObject objLevelMissionPnl;

	// Use this for initialization
	void Start () {
		UIManagerObject = GameObject.FindGameObjectWithTag ("UIManager");
		timeManager = GetComponent<TimeManagerScript> ();

		surviveTimeDone = zombiesKillingDone = true;

		zombiesNeedToKill =	needToSurviveTime  = false;

		// A target of zero marks the kill goal as already done, so a survival-only level (0
		// zombies, 60 seconds) completes as soon as survivedTime reaches 60.
		if (numberOfZombiesRequiredToKill == 0) {
			zombiesKillingDone = true;
			zombiesNeedToKill = false;
		} else {
			zombiesKillingDone = false;
			zombiesNeedToKill = true;
		}
		if (timeNeedToSurvive == 0) {
			surviveTimeDone = true;
			needToSurviveTime = false;
		} else {
			surviveTimeDone = false;
			needToSurviveTime = true;
		}

		coinsAddedOnLevelCompletion = false;
		doneCallingLevelCompletionGUI = false;
		//deaceate Level Mission
		objLevelMissionPnl = GameObject.FindGameObjectWithTag ("levelMission");

		if (objLevelMissionPnl) {
			objLevelMissionDescription = GameObject.FindGameObjectWithTag ("levelMissionDescription");
		
			if (objLevelMissionDescription) {
				levelMissionDescription = objLevelMissionDescription.GetComponent<Text> ();
			}

			if (levelMissionDescription) {
				
				// Only one sentence is written, so when both goals are set the kill goal's text is
				// the one shown.
				if (zombiesNeedToKill) {
					levelMissionDescription.text = "you need to kill " + numberOfZombiesRequiredToKill + " zombies to complete this mission";
				} else if (needToSurviveTime) {
					levelMissionDescription.text = "you need to survive " + timeNeedToSurvive + " seconds to complete this mission";
				}
			}

			//vanish levelMissiomPannel

			Invoke ("deactivateDescriptionLevel", 3.5f);
		}

	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		if (timeManager) {
			survivedTime = timeManager.timeSurvived;
		}

		if (zombiesNeedToKill) {
			if (zombieGetKilledLabel) {
				zombieGetKilledLabel.text = zombiesGetKilled + "/" + numberOfZombiesRequiredToKill;
			}
		} else {
			if (zombieGetKilledLabel) {
				zombieGetKilledLabel.text = "" + zombiesGetKilled;
			}
		}

		if (needToSurviveTime) {
			if (SurviveTimeLabel) {
				SurviveTimeLabel.text = survivedTime + "/" + timeNeedToSurvive;
			}
		} else {
			if (SurviveTimeLabel) {
				SurviveTimeLabel.text = "" + survivedTime;
			}
		}



		//check weather mission are completed or not
		if (!zombiesKillingDone) {
			
			// Uses >=, so extra kills still count; once the flag turns true this block is skipped,
			// so the goal stays met.
			if (zombiesGetKilled >= numberOfZombiesRequiredToKill) {
				zombiesKillingDone = true;
			} else {
				zombiesKillingDone = false;
			}
		}

		if (!surviveTimeDone) {
			
			if (survivedTime >= timeNeedToSurvive) {
				surviveTimeDone = true;
			} else {
				surviveTimeDone = false;
			}
		}

		// doneCallingLevelCompletionGUI limits this block to one run per scene load, even though
		// FixedUpdate keeps running afterwards.
		if (zombiesKillingDone && surviveTimeDone && !doneCallingLevelCompletionGUI) {

			doneLevel = true;

			//if completion then unlock next level
			int levelsUnlockedValue = PlayerPrefs.GetInt ("LevelsUnlocked");

			//then assign new value
			if (levelsUnlockedValue < (levelNumber + 1)) {
				// The unlock value only grows: finishing level 3 stores 4 unless 4 or more is
				// already saved.
				PlayerPrefs.SetInt ("LevelsUnlocked", levelNumber + 1);
			}

			//add the level completion coins
			if (!coinsAddedOnLevelCompletion) {
				int totalCoins = PlayerPrefs.GetInt("coins",0);
				int updatedCoins = totalCoins + coinsGivenOnLevelCompletion;

				PlayerPrefs.SetInt ("coins", updatedCoins);

				coinsAddedOnLevelCompletion = true;
			}

			// UIManagerObject comes from the "UIManager" tag lookup in Start;
			// levelCompletedGUIShow hides the player and pause UI and shows the completion panel.
			UIManagerObject.GetComponent<UIManagerScript> ().levelCompletedGUIShow ();
		
			doneCallingLevelCompletionGUI = true;
		}
	}

	//increaseKilledZombie
	public void increaseKilledZombie(){
		// Each call adds one kill, and the next FixedUpdate uses the new count for both the label
		// and the completion check.
		zombiesGetKilled = zombiesGetKilled + 1;
	}

	//deactivateLevelMission
	private void deactivateDescriptionLevel(){
		// CancelInvoke clears every pending Invoke on this component, not only the one that
		// triggered this call.
		CancelInvoke ();
		if (objLevelMissionPnl) {
			objLevelMissionPnl.SetActive (false);
		}
	}
}
