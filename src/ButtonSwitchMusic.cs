/*
 * Links a toggle and an optional slider to MusicFonMy: Start loads mute and volume into them, a
 * click flips mute, and every frame the slider drives the volume and the sprite shows the mute
 * state.
 */
using UnityEngine;

public class ButtonSwitchMusic : ButtonSwitch
{
    void OnClick()
    {
        switchSet = !switchSet;
        MusicFonMy.Mute = !switchSet;
    }


    // Use this for initialization
    void Start ()
    {
        switchSet = !MusicFonMy.Mute;
        if (slider_Con != null)
        {
            slider_Con.value = MusicFonMy.Volume;
        }
    }

    void Update ()
    {
        if(slider_Con != null)
        {
            MusicFonMy.Volume = slider_Con.value;
        }

        if (MusicFonMy.Mute)
        {
            GetComponent<UISprite>().spriteName = spriteOff;
        }
        else
        {
            GetComponent<UISprite>().spriteName = spriteOn;
        }
    }
}
