/*
 * Exposes static one-shot players for seven game sound clips, all routed through the most recently
 * awakened instance's AudioSource. Awake takes the mute state from the saved click-sound setting,
 * which is read from PlayerPrefs and needs no SoundClick instance. Each Play method needs an
 * instance to exist and its clip to be assigned in the inspector.
 */
using UnityEngine;


public class SoundsOfGame : MonoBehaviour
{
	static public SoundsOfGame one;
	
	public AudioClip fx1;
	public AudioClip fx2;
	public AudioClip fx3_long;
	public AudioClip hint_snd;
	public AudioClip err;
	public AudioClip win;
	public AudioClip win2;

	int counter;

	void Awake()
	{
		// Each new instance overwrites the static reference, so after a scene load the newest one
		// plays the clips.
		one = this;
		// Applies the saved click-sound mute to this source too, so muting in settings silences
		// game effects on the next Awake.
		GetComponent<AudioSource>().mute = SoundClick.Mute;
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	/// <summary>
	/// Every Play method uses PlayOneShot on the same AudioSource, so overlapping clips mix instead
	/// of cutting each other off.
	/// </summary>
	public static void Play1()
	{
		one.GetComponent<AudioSource>().PlayOneShot(one.fx1);
	}
	public static void Play2()
	{
		one.GetComponent<AudioSource>().PlayOneShot(one.fx2);
	}
	public static void Play3_long()
	{
		one.GetComponent<AudioSource>().PlayOneShot(one.fx3_long);
	}
	public static void PlayHint()
	{
		one.GetComponent<AudioSource>().PlayOneShot(one.hint_snd);
	}
	public static void PlayErr()
	{
		one.GetComponent<AudioSource>().PlayOneShot(one.err);
	}
	public static void PlayWin()
	{
		one.GetComponent<AudioSource>().PlayOneShot(one.win);
	}
	public static void PlayWin2()
	{
		one.GetComponent<AudioSource>().PlayOneShot(one.win2);
	}
	// Update is called once per frame
	void Update ()
	{	
	}
}
