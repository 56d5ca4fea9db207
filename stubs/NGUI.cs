// Stand-in for NGUI: the widget, label, sprite, button and slider fields the game's scripts read
// and write. No drawing; the host sends NGUI's OnPress and OnClick messages.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UIButton : MonoBehaviour
{
    /// <summary>A disabled button takes no clicks.</summary>
    public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
    public float value;
}
