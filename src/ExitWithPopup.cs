/*
 * Each frame, pressing the exit key quits the application unless AMEvents.isShowExitPopup returns
 * true.
 */
using UnityEngine;
using AMEvents;


public class ExitWithPopup : MonoBehaviour
{

    public KeyCode keyForExit = KeyCode.Escape;
    bool isExitPopupShow;

    void Update()
    {
        if (Input.GetKeyDown(keyForExit))
        {
            if (AMEvents.AMEvents.isShowExitPopup())
                return;

            Application.Quit();
        }
    }
}
