// Stand-in for UFPS's player damage handler: only the player's current health, which the game's
// scripts read. Nothing deals damage here; the caller sets CurrentHealth.
using UnityEngine;

public class vp_FPPlayerDamageHandler : MonoBehaviour {
	public float CurrentHealth;
}
