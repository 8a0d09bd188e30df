/*
 * Runs the award effect for one star, chosen by the object's name Star_3d_1, Star_3d_2 or
 * Star_3d_3. Enabling it resets the local position, starts a shine update every 0.1 s and, 0.2 s
 * later, starts the curve animation toward DestinationPosition. After a per-star delay it shakes
 * the secondary camera, spawns the particle prefab at that star's marker and plays that star's
 * sound through the AudioManager.
 */
using UnityEngine;
using PRIDALIN;

public class StarAnimationEffect : MonoBehaviour 
{

	public AnimationCurve siness_Curve;
	public PRIDALINAnimationCurve StarEffect;

	public AudioManager audioManagerScriptObj;

	public Vector3 SourcePosition;
	public Vector3 DestinationPosition;

	public GameObject secondaryCamera;
	public GameObject StarParticlePrefab;

	public Transform position_1;
	public Transform position_2;
	public Transform position_3;




	void Awake()
	{
		PRIDALIN.GeneralExtension.CorrectThePRIDALINCurve (StarEffect);
	}
	void OnEnable()
	{
			transform.localPosition = SourcePosition;
			InvokeRepeating ("shinnessChange", 0.0f, 0.1f);

			Invoke("spleshStar",0.2f);
	}

	void spleshStar()
	{
		// Worked timing for Star_3d_2: the splash comes 0.2 s after enabling and the shake at 0.2
		// + 0.9 + 0.18 = 1.28 s. A name matching no branch gets only the shine.
		if (name == "Star_3d_1")
		{
			PRIDALIN.Animation2D.DoAnimate(transform,DestinationPosition,Animation2D.AnimationMode.Curve_CircularWise,false,0.2f,StarEffect,0.2f,new Vector3(1,1f,1f));
			iTween.Stop();
			Invoke("ShakeCamera_1",.2f+.28f);
		}

		else if (name == "Star_3d_2")
		{
			PRIDALIN.Animation2D.DoAnimate(transform,DestinationPosition,Animation2D.AnimationMode.Curve_CircularWise,false,0.9f,StarEffect,0.2f,new Vector3(1,1f,1f));
			iTween.Stop();
			Invoke("ShakeCamera_2",.9f+.18f);
		}

		else if (name == "Star_3d_3")
		{
			PRIDALIN.Animation2D.DoAnimate(transform,DestinationPosition,Animation2D.AnimationMode.Curve_CircularWise,false,1.6f,StarEffect,0.2f,new Vector3(1,1f,1f));
			iTween.Stop();
			Invoke("ShakeCamera_3",1.6f+.18f);
		}
	}

	void shinnessChange()
	{
		// The curve is sampled at global Time.time, not at the time since enabling.
		renderer.material.SetFloat ("_Shiness", siness_Curve.Evaluate (Time.time));
	}

	void ShakeCamera_1()
	{
		iTween.ShakePosition (secondaryCamera,new Vector3(0.2f,0.2f,0),0.5f);
		Instantiate (StarParticlePrefab, position_1.position, position_1.rotation);
		audioManagerScriptObj.playFirstStarSound();
	}
	void ShakeCamera_2()
	{
		iTween.ShakePosition (secondaryCamera,new Vector3(0.2f,0.2f,0),0.5f);
		Instantiate (StarParticlePrefab, position_2.position , position_2.rotation);
		audioManagerScriptObj.playSecondStarSound();
	}
	void ShakeCamera_3()
	{
		iTween.ShakePosition (secondaryCamera,new Vector3(0.2f,0.2f,0),0.5f);
		Instantiate (StarParticlePrefab, position_3.position, position_3.rotation);
		audioManagerScriptObj.playThirdStarSound();
	}

}
