/*
 * Data-only component exposing one float and one string, with no behaviour.
 */
using UnityEngine;

public class SplineNodeProperties : MonoBehaviour {
    public float BreakTime;
    public string Name;
}
