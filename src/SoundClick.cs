/*
 * Keeps one persistent AudioSource for the click sound and stores its volume and mute state in
 * PlayerPrefs. The first instance to wake becomes the static one and survives scene loads; later
 * instances destroy their GameObject. Play, Mute's setter and Volume all go through that instance,
 * so one must have run Awake first.
 */
using UnityEngine;


public class SoundClick : MonoBehaviour
{
	private static SoundClick one = null;
	
	
	public static void Play()
	{
		one.GetComponent<AudioSource>().PlayOneShot(one.GetComponent<AudioSource>().clip);
	}
	
	
	private void Update()	
	{
		
	}
	
	
	void Awake()
	{
		if(one==null)
		{
			one = this;
			DontDestroyOnLoad(one);
		}
		else
		{
			// Destroy is deferred to the end of the frame, so a duplicate still runs the lines
			// below, reapplying the saved volume and mute to the kept instance.
			Destroy(gameObject);
		}
		
		
		Volume = PlayerPrefs.GetFloat(playerPrefsKeyVolume,0.8f);
		// Saved mute is stored as 1 or 0; a missing key reads as 0, meaning not muted.
		Mute = PlayerPrefs.GetInt(playerPrefsKeyMute,0)==1?true:false;
	}
	
	private const string playerPrefsKeyMute = "SoundMute";
	public static bool Mute
	{
		set{
			PlayerPrefs.SetInt(playerPrefsKeyMute,value==true?1:0);
			one.GetComponent<AudioSource>().mute=value;
		}
		
		get{
			// Reads PlayerPrefs rather than the AudioSource, so it works before any instance
			// exists.
			return PlayerPrefs.GetInt(playerPrefsKeyMute,0)==1?true:false;
		}
	}
	
	private const string playerPrefsKeyVolume = "SoundVolume";
	public static float Volume
	{
		set{
			// Clamps to the 0..1 range before saving: 1.5 is stored and applied as 1, and -0.2 as
			// 0.
			if(value<0) value = 0f;
			if(value>1) value = 1f;
			
			PlayerPrefs.SetFloat(playerPrefsKeyVolume , value);
			one.GetComponent<AudioSource>().volume = value;
		}
		
		get{
			return one.GetComponent<AudioSource>().volume;
		}
	}
}
