using UnityEngine;

/// <summary>
/// Caches the widget in Awake; nothing else here reads it yet.
/// </summary>
public class AdaptedToTheDifferentDevices : MonoBehaviour
{
	UIWidget mUIWidget;

	void Awake ()
	{
		mUIWidget = GetComponent<UIWidget>();
	}

	// Use this for initialization
	void Start () {
		
	}
}
