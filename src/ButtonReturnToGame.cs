/*
 * Returns to the game from the pause menu: a click logs a line and calls InitGame.menuPause, the
 * same call the pause button makes.
 */
using UnityEngine;

public class ButtonReturnToGame : MonoBehaviour {

    /// <summary>
    /// Last instance to run Awake.
    /// </summary>
    public static ButtonReturnToGame one;
    public KeyCode[] keys = { KeyCode.Escape, KeyCode.P, KeyCode.Pause };

    void Awake()
    {
        one = this;
    }

    void OnClick()
    {
        ReturnToGame();
    }

    void Update()
    {
        foreach (var KC in keys)
        {
            if (Input.GetKeyDown(KC))
            {
                if (GetComponent<UIButton>().isEnabled)
                {
                }
            }
        }
    }

    void ReturnToGame()
    {
        Debug.Log("PAUSE ret to game");
        InitGame.menuPause();
    }
}
