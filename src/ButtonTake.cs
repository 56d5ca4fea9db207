using UnityEngine;
using Durak;

/// <summary>
/// Take button: hidden until Show; its click makes the player take the table.
/// </summary>
public class ButtonTake : MonoBehaviour
{
    public static ButtonTake one;
    public UILabel label;

    void Awake()
    {
        // Hidden here, not in Start, so a Show before Start (a restored game) stands.
        one = this;
        gameObject.SetActive(false);
    }

    void Start()
    {
        label.text = Words.take;
    }

    void OnClick()
    {
        GameLogic.clkTakeCard();
    }

    public static void Show()
    {
        one.gameObject.SetActive(true);
    }

    public static void Hide()
    {
        one.gameObject.SetActive(false);
    }
}
