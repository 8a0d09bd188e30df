/*
 * Pulls the follow camera in while the car is under a bridge and pushes it back out afterwards.
 * Entering the trigger with the object named CAR_Tunnel_CheckCollider starts repeating steps that
 * shrink SmoothFollowCustom's distance and height. Leaving swaps them for steps that grow them
 * again and restores the transparency cube after 2 s. The static flag lets only the first enter
 * and the matching exit act, across every instance.
 */
using UnityEngine;

public class UnderBridgeConditioning : MonoBehaviour 
{

    public GameObject TransperentMakerColliderCube;
    public SmoothFollowCustom SmoothFollowScript_obj;

   public static bool is_car_inTunnel = false;

    void OnTriggerEnter(Collider triggerObj)
    {
        if(triggerObj.gameObject.name == "CAR_Tunnel_CheckCollider" && is_car_inTunnel == false)
        {
            // The transparency cube stays off while the car is in the tunnel, and a growing camera
            // from an earlier exit stops growing.
            TransperentMakerColliderCube.SetActive(false);
            CancelInvoke("makeTransperentColliderSetActiveTrue");
            CancelInvoke("IncreaseCordinates_Distance");
            CancelInvoke("IncreaseCordinates_Height");

            InvokeRepeating("DecreaseCordinates_Distance", 0.0f, 0.07f);
            InvokeRepeating("DecreaseCordinates_Height", 0.0f, 0.07f);
            is_car_inTunnel = true;
        }
    }

    void OnTriggerExit(Collider triggerObj)
    {
        if (triggerObj.gameObject.name == "CAR_Tunnel_CheckCollider" && is_car_inTunnel == true )
        {
            // A shrink still running stops, so the camera grows back from where it is.
            CancelInvoke("DecreaseCordinates_Distance");
            CancelInvoke("DecreaseCordinates_Height");
            InvokeRepeating("IncreaseCordinates_Distance", 0.0f, 0.07f);
            InvokeRepeating("IncreaseCordinates_Height", 0.0f, 0.07f);
            Invoke("makeTransperentColliderSetActiveTrue", 2.0f);
           is_car_inTunnel = false;
        }
    }

    void makeTransperentColliderSetActiveTrue()
    {
        TransperentMakerColliderCube.SetActive(true);
    }

    /// <summary>
    /// Shrinks by 0.4 per 0.07 s tick and clamps at 2, so from 6 it takes about ten ticks, roughly
    /// 0.7 s, before the repeat cancels itself.
    /// </summary>
    void DecreaseCordinates_Distance()
    {
        if(SmoothFollowScript_obj.distance <= 2)
        {
            SmoothFollowScript_obj.distance = 2;
            CancelInvoke("DecreaseCordinates_Distance");
        }
        else
        SmoothFollowScript_obj.distance -= 0.4f;
    }
    /// <summary>
    /// Height falls 0.135 per tick from 2 to the 0.65 floor, again in about ten ticks.
    /// </summary>
    void DecreaseCordinates_Height()
    {
        if (SmoothFollowScript_obj.height <= 0.65f)
        {
            SmoothFollowScript_obj.height = 0.65f;
            CancelInvoke("DecreaseCordinates_Height");
        }
        else
        SmoothFollowScript_obj.height -= 0.135f;
    }

    /// <summary>
    /// Growth mirrors shrinking, with ceilings of 6 for distance and 2 for height.
    /// </summary>
    void IncreaseCordinates_Distance()
    {
        if (SmoothFollowScript_obj.distance >= 6)
        {
            SmoothFollowScript_obj.distance = 6;
            CancelInvoke("IncreaseCordinates_Distance");
        }
        else
        SmoothFollowScript_obj.distance += 0.4f;
    }
    void IncreaseCordinates_Height()
    {
        if (SmoothFollowScript_obj.height >= 2f)
        {
            SmoothFollowScript_obj.height = 2f;
            CancelInvoke("IncreaseCordinates_Height");
        }
        else
        SmoothFollowScript_obj.height += 0.135f;
    }

}
