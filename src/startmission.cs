using UnityEngine;

/// <summary>
/// again is false while a level is being played; the level dialogs set it to true.
/// </summary>
public class startmission : MonoBehaviour {
    public static bool again;

	// Use this for initialization
	void Start () {
        again = false;
	}
}
