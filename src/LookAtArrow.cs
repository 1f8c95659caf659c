using UnityEngine;

/// <summary>
/// The arrow that points at the next stop. GameController sets the target as the route moves on.
/// </summary>
public class LookAtArrow : MonoBehaviour {
    public static Transform target;

	// Update is called once per frame
	void Update () {
        if (target != null)
            transform.LookAt(target);
	}
}
