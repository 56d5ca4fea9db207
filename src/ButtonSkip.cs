using UnityEngine;
using Durak;

/// <summary>
/// Skip button: hidden until Show; its click ends the player's adding, as MoguLiPodkinut does
/// when the player has nothing left to add.
/// </summary>
public class ButtonSkip : MonoBehaviour
{
    public static ButtonSkip one;
    public UILabel label;

    void Awake()
    {
        // Hidden here, not in Start, so a Show before Start (a restored game) stands.
        one = this;
        gameObject.SetActive(false);
    }

    void Start()
    {
        label.text = Words.skip;
    }

    void OnClick()
    {
        // The computer takes if it gave up, else the table is discarded.
        if (GameLogic.flag_withoutScoringAPoint)
        {
            GameLogic.Beret(GameLogic.compHand);
        }
        else
        {
            GameLogic.Sbrasivaem();
        }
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
