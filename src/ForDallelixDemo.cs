using UnityEngine;

/// <summary>
/// Empty behaviour; adding it to an object adds no logic.
/// </summary>
public class ForDallelixDemo : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
