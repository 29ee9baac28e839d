using UnityEngine;

/// <summary>
/// Sits on a gun of the shop screen; a purchase saves that gun as unlocked.
/// </summary>
public class GunSelectionWeponScript : MonoBehaviour {

	//setStatusOfGameUnlocked
	public void setStatusOfGameUnlocked(){
		PlayerPrefs.SetInt (gameObject.name + "Unlocked", 1);
	}
}
