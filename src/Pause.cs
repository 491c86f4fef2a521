using UnityEngine;

public class Pause : MonoBehaviour {
    bool isPaused = false;

    // Use this for initialization
    void Start () {
        isPaused = false;
        Time.timeScale = 1;
	}


    //event when player pause the gamee
    void OnApplicationPause(bool isPaused)
    {
        isPaused = true;
        Time.timeScale = 0.1f;
    }

}
