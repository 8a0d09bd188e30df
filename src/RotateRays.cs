using UnityEngine;
using PRIDALIN;

/// <summary>
/// Spins around Z by _speedToRotate degrees per second, but only while a renderer on this object is
/// visible.
/// </summary>
public class RotateRays : MonoBehaviour
{

    public float _speedToRotate = 1f;
    // Use this for initialization
    void Start()
    {
        // Stays off until the first visibility callback, so hidden rays never run Update.
        this.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.Rotate(0, 0, _speedToRotate * Time.deltaTime);
    }
    void OnBecameVisible()
    {
        this.enabled = true;
    }

    void OnBecameInvisible()
    {
        this.enabled = false;
    }
}
