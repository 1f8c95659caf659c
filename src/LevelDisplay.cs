/*
 * Shows the level sprite named by scene index minus one, e.g. index 4 loads levels/3.
 */
using UnityEngine;

public class LevelDisplay : MonoBehaviour {
    public Sprite spr;
	// Use this for initialization
	void Start () {
        spr = Resources.Load<Sprite>("levels/"+(Application.loadedLevel-1));
        GetComponent<SpriteRenderer>().sprite = spr;
	}
	

    public void Dell()
    {

        Destroy(gameObject, 1);
    }
}
