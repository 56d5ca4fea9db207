/*
 * Plays the shared click sound on mouse down, or when an OnPress message reports a press rather
 * than a release.
 */
using UnityEngine;


public class SoundClickButton : MonoBehaviour
{
	void OnMouseDown ()
	{
		SoundClick.Play();
	}
	
	void OnPress (bool isPressed)
	{
		if(isPressed)
			SoundClick.Play();
	}
}
