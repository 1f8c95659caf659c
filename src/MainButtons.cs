using UnityEngine;

/// <summary>
/// Both Unity hooks and Btn_Play are empty, so this component has no effect.
/// </summary>
public class MainButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Btn_Play() {
    }

}
