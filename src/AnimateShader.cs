/*
 * Drives the material's _Shininess from a curve sampled at game time every 0.1 seconds, only while
 * the renderer is visible.
 */
using UnityEngine;

public class AnimateShader : MonoBehaviour {
	
	public AnimationCurve siness_Curve;

	void Start () {
		enabled = false;
	}

	void OnBecameVisible() 
	{
	  enabled = true;
	  InvokeRepeating("animateShaderShiness",0,0.1f);
	}

	void OnBecameInvisible() 
	{
		  CancelInvoke("animateShaderShiness");
	  enabled = false;
	}
	

	void animateShaderShiness () {
		
		renderer.material.SetFloat("_Shininess",siness_Curve.Evaluate(Time.time));
		
	}
}
