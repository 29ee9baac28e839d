using UnityEngine;

/// <summary>
/// Counts the whole seconds of game time survived since the level started. The count repeats
/// through Invoke, so it stands still while the game is paused.
/// </summary>
public class TimeManagerScript : MonoBehaviour {

	public int timeSurvived;

	// Use this for initialization
	void Start () {
		timeSurvived = 0;
		Invoke ("countSurvivedSecond", 1f);
	}

	//countSurvivedSecond with time repetition
	void countSurvivedSecond(){
		timeSurvived = timeSurvived + 1;
		Invoke ("countSurvivedSecond", 1f);
	}
}
