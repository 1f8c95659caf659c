using UnityEngine;

/// <summary>
/// isGamePaused is true while the pause or an end-of-level dialog is up.
/// </summary>
public class TimeController : MonoBehaviour {
    public static bool isGamePaused;
}
