/*
 * Completes a level once the car's tunnel check collider has stayed inside this trigger for two
 * seconds. The static flag is reset in Start.
 */
using UnityEngine;

public class LevelComplitionScript : MonoBehaviour
{

	public static bool is_Entered_once=false;

	public MapInformationSave mapManagerScriptObj;

	// Use this for initialization
	void Start (){
		is_Entered_once=false;
	}

	void OnTriggerEnter(Collider triggerObj){
		{
			if( (triggerObj.gameObject).name =="CAR_Tunnel_CheckCollider"){
				// Level Complite Here!!
				if(!is_Entered_once){
					is_Entered_once=true;

					// Schedules completion 2 s ahead. If the collider exits first, OnTriggerExit
					// cancels the call.
					Invoke("levelComplitionSuccsesfully",2.0f);
				}
			}
		}
	}


	void OnTriggerExit(Collider triggerObj){
		{
			if( (triggerObj.gameObject).name =="CAR_Tunnel_CheckCollider"){
				if(is_Entered_once){
					is_Entered_once=false;
					CancelInvoke("levelComplitionSuccsesfully");
                }
			}
		}
	}

	void levelComplitionSuccsesfully(){
		// Rechecks the flag so completion only proceeds while the car still counts as inside.
		// MapInformationSave then runs levelComplitionProcess 0.1 s later.
		if(is_Entered_once){

			// To avoid Level incrementation at each entery!!

			mapManagerScriptObj.Invoke("levelComplitionProcess",0.1f);

		}
	}

}
