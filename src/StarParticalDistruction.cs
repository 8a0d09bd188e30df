/*
 * Removes its own game object three seconds after it starts.
 */
using UnityEngine;

public class StarParticalDistruction : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
		Invoke ("distroy_Self", 3.0f);
	}
	
	void distroy_Self()
	{
		Destroy (this.gameObject);
	}

}
