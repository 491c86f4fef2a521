/*
 * Button handler that loads the scene at build index 1.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartOver : MonoBehaviour {

    public void startOver()
    {
        SceneManager.LoadScene(1);
    }

}
