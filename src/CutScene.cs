/*
 * Moves CameraTransform along a curve built from ListOfWayPoints, taking each next curve point as
 * the target once the camera is close to the current one. While it runs, the ToBeActivated objects
 * and smtFollow are switched off. When the curve runs out, the script disables itself and turns
 * them back on three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutScene : MonoBehaviour {

	[HideInInspector]
	public float speedOfCameraLerp;
	[HideInInspector]
	public bool Lock;
	public Transform CameraTransform;
	public Transform LookAtTransform;
	private int IndexOfWayPoint;
	private Vector3 PointToFollow;
	private Vector3 PointTolookAt;
	private IEnumerator<Vector3> stackOfWayPoints;
	private IEnumerator<Vector3> stackOfNextLookAt;
	public GameObject[] ToBeActivated;
	public SmoothFollowCustom smtFollow;

	[HideInInspector]
	public List<Vector3> ListOfWayPoints = new List<Vector3>();

	void Start () {
		if (smtFollow) {
			DeactivateRaceElements ();
		}
		// ToArray copies the list, so later edits to ListOfWayPoints don't change this path.
		stackOfWayPoints = Interpolate.NewCatmullRom (ListOfWayPoints.ToArray (), 5, true).GetEnumerator ();
		stackOfNextLookAt = Interpolate.NewCatmullRom (ListOfWayPoints.ToArray (), 1, true).GetEnumerator ();
		IndexOfWayPoint = 0;
		// MoveNext must run before Current holds the first curve point.
		stackOfWayPoints.MoveNext ();
		PointToFollow = stackOfWayPoints.Current;
		PointTolookAt = stackOfNextLookAt.Current;
	}

	void Update () {
		// MoveTowards never overshoots, so the camera stops exactly on the target.
		CameraTransform.position = Vector3.MoveTowards (CameraTransform.position,PointToFollow,Time.deltaTime * speedOfCameraLerp);
		if (ApproximateCheck (CameraTransform.position, PointToFollow, 1)) {
			IndexOfWayPoint++;
			// With no points left, disabling this component stops further Update calls.
			if(!stackOfWayPoints.MoveNext()){
				enabled = false;
				if(smtFollow){
					Invoke("ActivateRaceElements",3f);
				}
				return;
			}
			PointToFollow = stackOfWayPoints.Current;
			PointTolookAt = stackOfNextLookAt.Current;
		}
	}

	/// <summary>
	/// A per-axis box test, not a distance test: for example, a difference of (0.8, -0.5, 1) passes
	/// with maxError 1.
	/// </summary>
	private bool ApproximateCheck(Vector3 v1, Vector3 v2, float maxError){
		Vector3 temp = v2 - v1;
		if (Mathf.Abs (temp.x) > maxError) {
			return false;
		}
		if (Mathf.Abs (temp.y) > maxError) {
			return false;
		}
		if (Mathf.Abs (temp.z) > maxError) {
			return false;
		}
		return true;
	}

	private void ActivateRaceElements(){
		foreach (GameObject go in ToBeActivated) {
			go.SetActive(true);
		}
		smtFollow.enabled = true;
	}

	private void DeactivateRaceElements(){
		foreach (GameObject go in ToBeActivated) {
			go.SetActive(false);
		}
		smtFollow.enabled = false;
	}

}
