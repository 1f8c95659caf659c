using UnityEngine;

/// <summary>
/// A passenger. GameController enables it when the passenger boards or is delivered, and while
/// enabled it walks its passenger forward at a walking pace.
/// </summary>
public class CharterScript : MonoBehaviour {
    public float walkSpeed = 1.4f;

	// Update is called once per frame
	void Update () {
        transform.position += transform.forward * walkSpeed * Time.deltaTime;
	}
}
