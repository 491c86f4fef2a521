/*
 * Blinks a text on a one-second cycle: shown at 0.5 s, then hidden and reset at 1 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextFlash : MonoBehaviour {

	public float timer;
	public Text StartGame;
	// Update is called once per frame
	void Update () {

		

			timer += Time.deltaTime;
			if(timer >= 0.5f)
			{
				StartGame.enabled = true;
			}

			if(timer >= 1.0f)
			{
				StartGame.enabled = false;
				timer = 0;
			}
	}
}
