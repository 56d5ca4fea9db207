/*
 * Base for the on/off buttons: it keeps the sprite names for both states, an optional volume
 * slider and a switch flag that starts on, which subclasses flip and read.
 */
using UnityEngine;

public class ButtonSwitch : MonoBehaviour
{
    public string spriteOn;
    public string spriteOff;

    public UISlider slider_Con;

    UISprite mUISprite;
    bool _switch = true;
    public bool switchSet
    {
        get
        {
            return _switch;
        }
        set
        {
            _switch = value;
        }
    }

    void Awake()
    {
        mUISprite = GetComponent<UISprite>();
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
