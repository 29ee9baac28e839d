using UnityEngine;

/// <summary>
/// Ad holder of the main menu; the menu looks it up and calls nothing on it.
/// </summary>
public class MainMenuAdScript : MonoBehaviour {
}
