using UnityEngine;

/// <summary>
/// Spawns ammo clips for the saved weapon at the player's starting spot, repeating every
/// timeForRespawnClip seconds.
/// </summary>
public class ReloadManager : MonoBehaviour {
	//respawn Clips
	public GameObject pistolClip;
	public GameObject revolverClip;
	public GameObject mechineGunClip;
	public GameObject assaultRifleClip;

	/// <summary>
	/// Read from CurrentWeapon, default 4. Values 1 to 4 pick a clip; any other value spawns
	/// nothing, though the timer keeps running.
	/// </summary>
	int currentWeapon;

	GameObject player;

	public float timeForRespawnClip;
	// Use this for initialization
	void Start () {

		//find the player object & set the position of reloadManagerObject to  it

		currentWeapon = PlayerPrefs.GetInt ("CurrentWeapon", 4);

		//move reload manager to player position

		player = GameObject.FindGameObjectWithTag ("Player");

		if (player) {
		
			// The position is taken once. Clips keep spawning here even after the player moves
			// away.
			this.transform.position = player.transform.position;

		}

		respawnClip ();

	}
	
	//respawnClip with time repetition
	void respawnClip(){

		// Clearing pending calls before rescheduling keeps at most one respawn queued.
		CancelInvoke ();

		if (currentWeapon == 1) {
			if (pistolClip) {
				Instantiate (pistolClip, this.transform.position, Quaternion.identity);

			}
		}
		if (currentWeapon == 2) {
			if (revolverClip) {
				Instantiate (revolverClip, this.transform.position, Quaternion.identity);

			}
		}

		if (currentWeapon == 3) {
			if (mechineGunClip) {
				Instantiate (mechineGunClip, this.transform.position, Quaternion.identity);

			}
		}

		if (currentWeapon == 4) {
			if (assaultRifleClip) {
				Instantiate (assaultRifleClip, this.transform.position, Quaternion.identity);

			}
		}

		//call for repetion
		// Invoke counts scaled time, so respawns stop while the game is paused.
		Invoke ("respawnClip", timeForRespawnClip);
	}
}
