using UnityEngine;

/// <summary>
/// The police car of level four. While enabled it drives toward the taxi (tag car).
/// </summary>
public class PoliceMover : MonoBehaviour {
    public float speed = 10;

	// Update is called once per frame
	void Update () {
        transform.LookAt(GameObject.FindWithTag("car").transform);
        transform.position += transform.forward * speed * Time.deltaTime;
	}
}
