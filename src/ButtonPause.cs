/*
 * Pauses the game through InitGame.menuPause when its button is clicked, and also when an ad
 * banner is clicked or an interstitial is shown; for those two ad events it also sets the global
 * AudioListener volume to 0.
 */
using UnityEngine;

public class ButtonPause : MonoBehaviour
{
	public static ButtonPause one;
	UIButton mUIButton;
    public KeyCode[] keys = { KeyCode.Escape, KeyCode.P, KeyCode.Pause };

    void Awake()
	{
		AMEvents.Ad.Banner.Click += ToPauseBanner;
        AMEvents.Ad.Interstitial.Impression += ToPauseBanner;
        one = this;
		mUIButton = GetComponent<UIButton>();		
	}

	void OnDestroy()
	{
		// A later game scene's button subscribes anew; this one must not pause it a second time.
		AMEvents.Ad.Banner.Click -= ToPauseBanner;
		AMEvents.Ad.Interstitial.Impression -= ToPauseBanner;
	}

	void OnClick()
    {
        ToPause();
    }

	void Update ()
    {
        foreach (var KC in keys)
        {
            if (Input.GetKeyDown(KC))
            {
            }
        }
	}

	/// <summary>
	/// Goes through the button of the last instance to run Awake, so it throws if none has run yet.
	/// </summary>
	public static bool isEnabled
	{
		set
		{
			one.mUIButton.isEnabled = value;
		}
	}

    void ToPauseBanner()
    {
        InitGame.menuPause();
        AudioListener.volume = 0;
    }

    void ToPause()
    {
        InitGame.menuPause();
    }
}
