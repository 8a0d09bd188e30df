/*
 * Holds the object's z Euler angle at 0 every frame while its renderer is visible, and is disabled
 * from Start until then.
 */
using UnityEngine;

public class ZeroRotation : MonoBehaviour
{

    private Vector3 tempAngle;
    void Start()
    {
        this.enabled = false;
    }

    void Update()
    {
        tempAngle = this.transform.eulerAngles;
        tempAngle.z = 0;
        this.transform.eulerAngles = tempAngle;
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
