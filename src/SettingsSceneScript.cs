using UnityEngine;


public class SettingsSceneScript : MonoBehaviour  {
	
	public UILabel settings_label;
	// Use this for initialization
	void Start()
	{
		// Optional label; takes the current localized text once.
		if(settings_label!=null)
		{
			settings_label.text = Words.setting;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
