/*
 * Does for SoundClick what the music switch does for MusicFonMy: Start loads mute and volume into
 * the toggle and slider, and a click flips mute.
 */
using UnityEngine;

public class ButtonSwitchSound : ButtonSwitch
{
    void OnClick()
    {
        switchSet = !switchSet;
        SoundClick.Mute = !switchSet;
    }
    // Use this for initialization
    void Start ()
    {
        switchSet = !SoundClick.Mute;
        if (slider_Con != null)
        {
            slider_Con.value = SoundClick.Volume;
        }
    }

    // Update is called once per frame
    void Update () {

        if(slider_Con != null)
        {
            SoundClick.Volume = slider_Con.value;
        }

        // The sprite follows SoundClick.Mute, not switchSet, so a mute changed elsewhere still
        // shows.
        if (SoundClick.Mute)
        {
            GetComponent<UISprite>().spriteName = spriteOff;
        }
        else
        {
            GetComponent<UISprite>().spriteName = spriteOn;
        }
	}
}
