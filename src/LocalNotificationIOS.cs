/*
 * Declares an empty MonoBehaviour with no fields or callbacks.
 */
using UnityEngine;
using PRIDALIN;

public class LocalNotificationIOS : MonoBehaviour
{
}
