using UnityEngine;

public class reklam : MonoBehaviour {

	// Raised by the menu button so the menu shows its ad.
	public static bool reklamkontrol;
}
