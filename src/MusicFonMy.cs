/*
 * Keeps one background music source alive across scene loads and exposes its mute and volume as
 * static properties that write through to PlayerPrefs. Awake restores both, defaulting to volume
 * 0.5 and unmuted.
 */
using UnityEngine;

public class MusicFonMy : MonoBehaviour {
    private const string playerPrefsKeyMute = "MusicFonMute";
    private const string playerPrefsKeyVolume = "MusicFonVolume";

    static MusicFonMy one = null;
    void Awake() {
        if(one == null) {
            one = this;
			DontDestroyOnLoad(one);
            one.GetComponent<AudioSource>().Play();
        } else {
            // A later copy destroys its own object, and the restore below still applies to the
            // kept instance.
            Destroy(gameObject);
        }

        Volume = PlayerPrefs.GetFloat(playerPrefsKeyVolume, 0.5f);
        Mute = PlayerPrefs.GetInt(playerPrefsKeyMute, 0) == 1;
    }

    public static bool Mute {
        get {
            return one.GetComponent<AudioSource>().mute;
        }

        set {
            PlayerPrefs.SetInt(playerPrefsKeyMute, value ? 1 : 0);
            one.GetComponent<AudioSource>().mute = value;
        }
    }

    public static float Volume {
        get {
            return one.GetComponent<AudioSource>().volume;
        }

        set {
            // Values are clamped to 0..1, so 1.3 is stored and applied as 1.
            if(value < 0) {
                value = 0f;
            } else if(value > 1f) {
                value = 1F;
            }
            PlayerPrefs.SetFloat(playerPrefsKeyVolume, value);
            one.GetComponent<AudioSource>().volume = value;
        }
    }
}
