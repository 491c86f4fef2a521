/*
 * Runs a start countdown in which a coroutine lowers timeLeft once per second and plays
 * GameMaster.gm's countdown clips. Meanwhile, Update shows READY, SET or GO for the current value
 * and deactivates the object once the count reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    public int timeLeft = 3;
    public Text countdownText;
    public static Timer tm;

	// Use this for initialization
	void Start () {
        StartCoroutine(CountDown());
	}
	
	// Update is called once per frame
	void Update () {
        switch (timeLeft)
        {
            case 3:
                countdownText.text = "READY..";
                break;
            case 2:
                countdownText.text = "SET...";
                break;
            case 1:
                countdownText.text = "GO!.";
                break;

        }
        if (timeLeft <= 0)
        {
            // Deactivating the object also stops the coroutine, so the countdown ends here.
            gameObject.SetActive(false);
        }
	}

    IEnumerator CountDown()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            // The decrement comes before the switch, so from 3 the first tick gives 2 and plays
            // the pre-start clip, and the next gives 1 and plays the start clip. Case 3 is reached
            // only if timeLeft starts above 3.
            timeLeft--;
            switch (timeLeft)
            {
                case 3:
                    GameMaster.gm.timerAudioSrc.clip = GameMaster.gm.countDownPreStartTimer;
                    GameMaster.gm.timerAudioSrc.Play();
                    break;
                case 2:
                    GameMaster.gm.timerAudioSrc.clip = GameMaster.gm.countDownPreStartTimer;
                    GameMaster.gm.timerAudioSrc.Play();
                    break;
                case 1:
                    GameMaster.gm.timerAudioSrc.clip = GameMaster.gm.countDownStartTimer;
                    GameMaster.gm.timerAudioSrc.Play();
                    break;             
			}
        }
    }
}
