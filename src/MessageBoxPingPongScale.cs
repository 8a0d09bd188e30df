/*
 * Grows its object from a scale of 0.1 to startScale over a quarter second each time it is
 * enabled, using a coroutine that lerps localScale every frame.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class MessageBoxPingPongScale : MonoBehaviour
{

 
	// Start/End change the following values if the linear animation we do
    public Vector3 startScale = new Vector3(24.88461f, 24.88461f, 24.88461f);
	
    void OnEnable()
    {
        StartCoroutine(CR_DoScale(new Vector3(.1f, .1f, .1f), startScale, .25f));
    }

    void OnDisable()
    {
    }

    void Start()
    {
        // Unity runs Start after the first OnEnable, so this reset affects only later enables.
        startScale = new Vector3(24.88461f, 24.88461f, 24.88461f);
    }

    void scaleUpMessageBox()
    {
    }

    void scaleDownMessageBox()
    {
        
    }

    IEnumerator CR_DoScale(Vector3 start, Vector3 end, float totalTime)
    {
        float t = 0;
        do
        {
            transform.localScale = Vector3.Lerp(start, end, t / totalTime);
            yield return null;
            t += Time.deltaTime;
        } while (t < totalTime);

        // The loop exits before t / totalTime reaches 1, so the scale is set exactly to end here.
        gameObject.transform.localScale = end;
    }
}
