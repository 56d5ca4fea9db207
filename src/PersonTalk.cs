/*
 * Voices the on-screen character: each line plays a clip through the object's AudioSource and
 * holds the mouth Animator's "say" bool for a fixed time, while "smile" is set on at Start. Say1
 * to Say10 pick the Russian or English clip of the same number by Words.IsLocalRU. Every frame the
 * voice volume is copied from the object named SoundClick, or zeroed while SoundClick.Mute is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PersonTalk : MonoBehaviour
{
	/// <summary>
	/// Animator parameter names; they must match the bools defined in the mouth's Animator
	/// controller.
	/// </summary>
	private const string keyAnimator_Saying = "say";
	private const string keyAnimator_Smile = "smile";
    public Animator mouthAnimator;
    public float sayStart;
    public float sayStop;
    // Lines still sounding; the mouth closes when the last of them stops.
    int saying;
	
	public AudioClip snd_rus1_1;
	public AudioClip snd_rus2_1;
    public AudioClip snd_rus3   ;
    public AudioClip snd_rus4   ;
    public AudioClip snd_rus5   ;
    public AudioClip snd_rus6   ;
    public AudioClip snd_rus7   ;
    public AudioClip snd_rus8   ;
    public AudioClip snd_rus9   ;
    public AudioClip snd_rus10 ;

    /// <summary>
    /// English clips; each line's mouth time matches the Russian line of the same number.
    /// </summary>
    public AudioClip snd_eng1 ;
	public AudioClip snd_eng2 ;
	public AudioClip snd_eng3 ;
	public AudioClip snd_eng4 ;
	public AudioClip snd_eng5 ;
	public AudioClip snd_eng6 ;
	public AudioClip snd_eng7 ;
	public AudioClip snd_eng8 ;
	public AudioClip snd_eng9 ;
	public AudioClip snd_eng10;


	// Use this for initialization
	void Start ()
    {
        Smile = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
		// Alpha1 plays the first Russian line directly, whatever the language.
		if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            Say_rus1_1();
        }
        
        // Runs every frame so the voice volume follows the sound setting at once; while unmuted it
        // needs a scene object named SoundClick with an AudioSource, found by name each frame.
        if (SoundClick.Mute)
        {
            gameObject.GetComponent<AudioSource>().volume = 0;
        }
        else
        {
            gameObject.GetComponent<AudioSource>().volume = GameObject.Find("SoundClick").GetComponent<AudioSource>().volume;
        }
    }

    /// <summary>
    /// Reads and writes the Animator's smile bool directly, so the value is whatever the Animator
    /// currently holds.
    /// </summary>
    public bool Smile
    {
        get
        {
            return mouthAnimator.GetBool(keyAnimator_Smile);
        }
        set
        {
            mouthAnimator.SetBool(keyAnimator_Smile, value);
        }
    }

    /// <summary>
    /// Opens the mouth after sec; every caller here passes 0.
    /// </summary>
    IEnumerator saying_start(float sec)
    {
        yield return new WaitForSeconds(sec);
		mouthAnimator.SetBool(keyAnimator_Saying, true);
    }

    /// <summary>
    /// saying counts stops still pending: it rises as soon as the coroutine starts and falls when
    /// its wait ends, and only the fall to 0 closes the mouth. Example: line A at 0 with a 1 stop
    /// and line B at 0.5 with a 0.7 stop give a count of 2; A's end at 1 leaves 1, and B's end at
    /// 1.2 closes the mouth.
    /// </summary>
    IEnumerator saying_stop(float sec)
    {
        saying++;
        yield return new WaitForSeconds(sec);
        if (--saying == 0) mouthAnimator.SetBool(keyAnimator_Saying, false);

	}

    public void Say1()
    {
        if(Words.IsLocalRU())
        {
            Say_rus1_1();
        }
        else
        {
            Say_eng1();
        }
    }

    public void Say2()
    {
        if (Words.IsLocalRU())
        {
            Say_rus2_1();
        }
        else
        {
            Say_eng2();
        }
    }

    public void Say3()
    {
        if (Words.IsLocalRU())
        {
            Say_rus3();
        }
        else
        {
            Say_eng3();
        }
    }

    public void Say4()
    {
        if (Words.IsLocalRU())
        {
            Say_rus4_1();
        }
        else
        {
            Say_eng4();
        }
    }

    public void Say5()
    {
        if (Words.IsLocalRU())
        {
            Say_rus5();
        }
        else
        {
            Say_eng5();
        }
    }

    public void Say6()
    {
        if (Words.IsLocalRU())
        {
            Say_rus6();
        }
        else
        {
            Say_eng6();
        }
    }

    public void Say7()
    {
        if (Words.IsLocalRU())
        {
            Say_rus7();
        }
        else
        {
            Say_eng7();
        }
    }

    public void Say8()
    {
        if (Words.IsLocalRU())
        {
            Say_rus8();
        }
        else
        {
            Say_eng8();
        }
    }

    public void Say9()
    {
        if (Words.IsLocalRU())
        {
            Say_rus9();
        }
        else
        {
            Say_eng9();
        }
    }

    public void Say10()
    {
        if (Words.IsLocalRU())
        {
            Say_rus10();
        }
        else
        {
            Say_eng10();
        }
    }


    /// <summary>
    /// PlayOneShot overlaps with a line still playing, and the mouth stays open until the last
    /// overlapping line's stop time.
    /// </summary>
    public void Say_rus1_1()
    {
		gameObject.GetComponent<AudioSource>().PlayOneShot( snd_rus1_1);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1f));
    }

    /// <summary>
    /// Each Say_ method differs only in its clip and stop time; changing a clip's length means
    /// changing that number by hand.
    /// </summary>
    public void Say_rus2_1()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(snd_rus2_1);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(0.7f));
    }

    public void Say_rus3()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(snd_rus3   );
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(0.8f));
    }

    public void Say_rus4_1()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(snd_rus4   );
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1.2f));
    }

    public void Say_rus5()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(snd_rus5   );
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1.05f));
    }

    public void Say_rus6()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(snd_rus6  );
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1.1f));
    }

    public void Say_rus7()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(snd_rus7  );
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1.1f));
    }

    public void Say_rus8()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(snd_rus8  );
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1.1f));
    }

    public void Say_rus9()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(snd_rus9  );
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(0.9f));
    }

    public void Say_rus10()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(snd_rus10);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(0.9f));
    }


    /// <summary>
    /// English counterparts of the Russian methods above, with the same clip-play and mouth timing
    /// steps.
    /// </summary>
    public void Say_eng1 ()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(snd_eng1);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1f));
	}
	public void Say_eng2 ()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(snd_eng2);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(0.7f));
	}
	public void Say_eng3 ()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(snd_eng3);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(0.8f));
	}
	public void Say_eng4 ()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(snd_eng4);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1.2f));
	}
	public void Say_eng5 ()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(snd_eng5);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1.05f));
	}
	public void Say_eng6 ()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(snd_eng6);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1.1f));
	}
	public void Say_eng7 ()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(snd_eng7);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1.1f));
	}
	public void Say_eng8 ()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(snd_eng8);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(1.1f));
	}
	public void Say_eng9 ()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(snd_eng9);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(0.9f));
	}
	public void Say_eng10 ()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(snd_eng10);
		StartCoroutine(saying_start(0f));
		StartCoroutine(saying_stop(0.9f));
	}
}
