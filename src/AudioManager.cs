/*
 * Plays one-shot sound effects for button presses, the three star awards and gear changes, each at
 * the camera transform's position as read at call time. Every method first checks the static sound
 * flag on EpisodManagerAtMainScreen and plays nothing when it is false, so muting takes effect on
 * the next call with no state kept here.
 */
using UnityEngine;
[RequireComponent (typeof (AudioSource))]
public class AudioManager : MonoBehaviour 
{
	public AudioClip buttonPressedAudio;
	public AudioClip FirstStarAudio;
	public AudioClip SecondStarAudio;
	public AudioClip ThirdStarAudio;
	public AudioClip GearChangeAudio;

    public Transform mainCameraPosition;   // will get this through prefab so it will assigned in the inspector
	// Use this for initialization
	void Start () 
    {
	
	}
	/// <summary>
	/// PlayClipAtPoint spawns its own temporary AudioSource, so overlapping calls play together
	/// rather than cutting each other off.
	/// </summary>
	public void playButtonPressSound()
	{
       if (EpisodManagerAtMainScreen.is_SoundOn == true)
        AudioSource.PlayClipAtPoint(buttonPressedAudio, mainCameraPosition.position);
    }
    public void playFirstStarSound()
    {
       if (EpisodManagerAtMainScreen.is_SoundOn == true)
        AudioSource.PlayClipAtPoint(FirstStarAudio, mainCameraPosition.position);
    }
    public void playSecondStarSound()
    {
       if (EpisodManagerAtMainScreen.is_SoundOn == true)
        AudioSource.PlayClipAtPoint(SecondStarAudio, mainCameraPosition.position);
    }
    public void playThirdStarSound()
    {
       if (EpisodManagerAtMainScreen.is_SoundOn == true)
        AudioSource.PlayClipAtPoint(ThirdStarAudio, mainCameraPosition.position);
    }
    public void playGearChangeSound()
    {
       if (EpisodManagerAtMainScreen.is_SoundOn == true)
        AudioSource.PlayClipAtPoint(GearChangeAudio, mainCameraPosition.position);
    }
}
