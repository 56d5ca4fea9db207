/*
 * Scales the object by 16:9 divided by the screen aspect; a 4:3 screen gives 1.33.
 */
using UnityEngine;

public class ScaleBackgroundForCamera : MonoBehaviour
{
    void Awake() {
        float aspectRatioOfDevice = (16 / 9f) / ((float)Screen.width / Screen.height);
        transform.localScale *= aspectRatioOfDevice;
    }
}
