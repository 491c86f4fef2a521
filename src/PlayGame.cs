/*
 * Button handler that logs a game_started analytics event and then loads the next scene in build
 * order.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

using UnityEngine;
using UnityEngine.UI;

public class PlayGame : MonoBehaviour {

	public void playGame()
	{
        ReportLevelStarted(1);
        // From build index 0, this loads index 1.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}

    public void ReportLevelStarted(int TrackID)
    {
        AnalyticsEvent.Custom("game_started", new Dictionary<string, object>
        {
            { "track_id", TrackID },
            { "time_elapsed", Time.timeSinceLevelLoad }
        });
    }
}
