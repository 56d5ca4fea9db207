/*
 * Multiplies orthographic size by 16:9 over the screen aspect, keeping the visible width fixed;
 * 16:9 screens stay unchanged.
 */
using UnityEngine;


public class ScaleCameraForWidth : MonoBehaviour
{
    void Awake() {
        float aspectRatioOfDevice = (16 / 9f) / ((float)Screen.width / Screen.height);
        GetComponent<Camera>().orthographicSize *= aspectRatioOfDevice;
    }
}
