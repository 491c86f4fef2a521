/*
 * Sets the orthographic size at start to half the screen's height/width ratio.
 */
using UnityEngine;

public class CameraFitScreen : MonoBehaviour {
   void Start() {
        Camera.main.orthographicSize = (Screen.height / (float)Screen.width) * .5f;
    }
    void Update() {
    }
}
