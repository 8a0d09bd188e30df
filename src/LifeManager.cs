/*
 * Deducts car lives on hits with obstacle colliders or other cars, updating the life text, shaking
 * the camera and vibrating if enabled. When a hit arrives with no lives left, it triggers the
 * level-failed process. Nothing is counted while checkCollision is false.
 */
using UnityEngine;
using System;

public class LifeManager :MonoBehaviour
{
	public static int Car_Life=5;


	string colObjName;
	public MapInformationSave MapInformationSaverObj_ForLevelFailed;
	public TextMesh LifeIndicatorText;
	public GameObject carFollowingCamera;

	public static bool isCollidOnceRecently=false;
	public static bool checkCollision=false;



	void Start (){
		
		CancelInvoke("makeCarCollidableAfterSomeTime");
	}
	
	void OnTriggerEnter(Collider ColObj)
	{
		if(!checkCollision){
			return;
		}

		colObjName=(ColObj.gameObject).name;
		if((colObjName =="Cube_collider") || (colObjName.Contains("_Car_")) || (colObjName =="Cube_collider(Clone)")){
			// collidable!!
			if(!isCollidOnceRecently){
				isCollidOnceRecently=true;

				// Cancelling before rescheduling keeps a single pending reset, so all hits within
				// 1 s count as one.
				CancelInvoke("makeCarCollidableAfterSomeTime");
				Invoke("makeCarCollidableAfterSomeTime",1.0f);

				// decreasing the Life!!
				if(Car_Life>0){
					// Example: five lives, and the fifth counted hit drops Car_Life to 0. The next
					// counted hit takes the else branch and fails the level.
					Car_Life--;
					LifeIndicatorText.text="<color=black>"+Car_Life+"</color>";
					iTween.ShakePosition(carFollowingCamera,new Vector3(0.05f,0.05f,0.0f),0.5f);

					if(EpisodManagerAtMainScreen.is_VibrationOn && EpisodManagerAtMainScreen.is_VibrationSupported){
						Handheld.Vibrate();
					}
				}
				else if(Car_Life<=0){
					//showing the failed Screen!
					checkCollision=false;
					// Clearing checkCollision first stops later hits from counting. Failure
					// handling on MapInformationSave runs 0.1 s later.
					MapInformationSaverObj_ForLevelFailed.Invoke("levelFailedProcess",0.1f);


					iTween.ShakePosition(carFollowingCamera,new Vector3(0.05f,0.05f,0.0f),0.5f);

					if(EpisodManagerAtMainScreen.is_VibrationOn && EpisodManagerAtMainScreen.is_VibrationSupported){
						Handheld.Vibrate();
					}
				}
			}
		}
	}

	void makeCarCollidableAfterSomeTime(){
		isCollidOnceRecently=false;
	}
}
