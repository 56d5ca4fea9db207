using UnityEngine;


public class SetWordsMainScene : MonoBehaviour  {
	
	public UILabel pause_label;
	public UILabel once_more_label;
	public UILabel menu_label;
	
	// Use this for initialization
	void Start()
	{
		// Each label is optional; Words must be localized before this Start reads it.
		if(pause_label!=null)
		{
			pause_label.text = Words.pause;
		}
		if(once_more_label!=null)
		{
			once_more_label.text = Words.once_more;
		}
		if(menu_label!=null)
		{
			menu_label.text = Words.menu;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
