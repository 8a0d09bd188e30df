/*
 * Empty component marked to run in edit mode; it declares no members.
 */
using UnityEngine;
[ExecuteInEditMode]
public class SceneViewCameraFollower : MonoBehaviour
{
}
