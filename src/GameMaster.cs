using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EasyMobile;
using UnityEngine.SocialPlatforms;
using UnityEngine.Rendering;
using UnityEngine.Analytics;

/// <summary>
/// Scene controller reached through the static gm. It runs the start, crash and restart UI, cloud
/// spawning, music and analytics.
/// </summary>
public class GameMaster : MonoBehaviour
{

    public static GameMaster gm;
    public static GameObject tm; //timer
    public float timer = 2; //timer for cloud spawner

    //reward
    public GameObject restartMenu;
    public GameObject rewardCrownCopper;
    public GameObject rewardCrownSilver;
    public GameObject rewardCrownGold;
    public GameObject poop;
    public Button restartBttn,leaderBoardBttn,ShareBttn;
    public GameObject completionText;

    //Show
    public GameObject waveCount;
    public GameObject artistCredit;
    public GameObject StatUI;
    public GameObject title, crownUI, startBttn;

    /// <summary>
    /// Copied from WaveSpawner every frame. restartVisible reads this copy.
    /// </summary>
    [HideInInspector] public int wavesCompleted; //processing reward stars
    WaveSpawner ws; //declaration variable store import class(WaveSpawner)


    [Header("Audio")]
    public AudioSource engineAudioSrc, poopAudioSrc, timerAudioSrc;
    public AudioClip countDownPreStartTimer, countDownStartTimer, engineSfx, poopSfx, startSound;
    public AudioClip[] randomTrack;

    //cloudspawner
    int randomCloud;
    [Header("Variables")]
    public Transform playerPrefab;
    public Transform[] cloud;
    public Transform spawnPoint;
    public Transform[] cloudSpawnPoint;

    // called when the game is loaded(before start)
    void Awake()
    {
        //GameMaster.gm only if gm is null
        if (gm == null)
        {
            // A GameMaster destroyed with the previous scene compares equal to null, so each scene
            // load finds the new one by the "GM" tag. Waves and the countdown stay off until a
            // start.
            gm = GameObject.FindGameObjectWithTag("GM").GetComponent<GameMaster>();
            gm.GetComponent<WaveSpawner>().enabled = false; 
            tm = GameObject.FindGameObjectWithTag("Timer"); //gm variable will be store object's tag from the game
            tm.SetActive(false);
        }
    }

    // before first frame update
    void Start()
    {
        //Play sound of universal engine sound effect
        engineAudioSrc.clip = engineSfx;
        engineAudioSrc.loop = true;
        engineAudioSrc.Play();

        //spawn prefab player after load 
        Instantiate(playerPrefab, spawnPoint.position, spawnPoint.rotation);

        // If the current scene is the second scene
        if(SceneManager.GetActiveScene().buildIndex == 1)
        {
            // Build index 1 is the scene that startOver loads. There the run starts without the
            // start button, with waves, music and countdown turned on and the banner hidden.
            Advertising.HideBannerAd();

            gm.GetComponent<WaveSpawner>().enabled = true;
            //force to play random track
            RandomTrack();
            tm.SetActive(true);
        }

        //removes side credit on screen
        StartCoroutine(HideCredits());
    }

    /// <summary>
    /// A cloud spawns whenever timer reaches 2, and timer is then reset. Because timer starts at 2,
    /// the first cloud appears on the first frame and then about one every 2 s. cloud and
    /// cloudSpawnPoint must not be empty, since integer Random.Range excludes its upper bound.
    /// </summary>
    void Update()
    {
        //call method in this class
        SpawnCloud(cloud);

        //increases timer spawn rate for cloud 1-per 2 sec
        timer += Time.deltaTime;

        //wave value that was process in Wavespawner class
        wavesCompleted = WaveSpawner.ws.lastWave;

        //show UI
        if (WaveSpawner.ws.gameComplete == true)
        {
            // Runs on every frame while gameComplete stays true. The gold crown is shown only
            // here.
            gm.GetComponent<WaveSpawner>().enabled = false;
            completionText.SetActive(true);
            waveCount.SetActive(false);
            restartMenu.SetActive(true);
            rewardCrownGold.SetActive(true);
        }
    }

    //method usage to hide objects this call at Player hit
    public static void restartVisible(bool hit)
    {
        // Static so Player can call it. It acts when no "Player"-tagged object exists or when hit
        // is true.
        if (GameObject.FindGameObjectWithTag("Player") == null || hit == true)
        {
            //show banner ad
            Advertising.ShowBannerAd(BannerAdPosition.Bottom);

			//call coroutines of the game master
            gm.StartCoroutine(gm.DestroyPlayer());
            // Both coroutines wait 1 s, so the crash plays out before the car is removed and the
            // menu appears.
            gm.StartCoroutine(gm.Restart());

            //hide
            gm.waveCount.SetActive(false);
            // Crowns go by waves: 3–5 gives copper, 6–9 gives silver and 0 gives poop. Values 1,
            // 2 and above 9 show no crown here.
            gm.StatUI.SetActive(true);

            //process reward
                if (gm.wavesCompleted >= 3 && gm.wavesCompleted <= 5)
                {
                    gm.rewardCrownCopper.SetActive(true);
                }
                else if (gm.wavesCompleted >= 6 && gm.wavesCompleted <= 9)
                {
                    gm.rewardCrownSilver.SetActive(true);
                }
                else if(gm.wavesCompleted < 1)                {
                    gm.poop.SetActive(true);
                    gm.poopAudioSrc.clip = gm.poopSfx;
                    // The delay is in seconds, so the sound starts 3 s after the crash.
                    gm.poopAudioSrc.PlayDelayed(3);
                }

            //achievements and score for the leaderboard
            WaveSpawner.achievments();
        }
    }

    //active when restart button clicked
    public void startOver()
    {
        //destroy Admob banner ad
        Advertising.DestroyBannerAd();

        //sound for restart
        timerAudioSrc.clip = startSound;
        timerAudioSrc.Play();
        
        //Report Level
        ReportLevelRestarted(2);


        //load Scene 1
        SceneManager.LoadScene(1);
    }


    //active when start button clicked
    public void startGame()
    {
        //destroy Admob banner ad
        Advertising.DestroyBannerAd();

        //Sound that enable timer
        timerAudioSrc.clip = startSound;
        // Activating tm starts the countdown. WaveSpawner is enabled later in this same call, not
        // when the countdown ends.
        timerAudioSrc.Play();

        //start timer
        tm.SetActive(true);

        //Report game started
        ReportGameStarted(1);

        
        //pop up
        gm.waveCount.SetActive(true);
       
        //hide
        gm.title.SetActive(false);
        gm.crownUI.SetActive(false);
        gm.startBttn.SetActive(false);


        //enable wave spawner after a clicked startBttn
        gm.GetComponent<WaveSpawner>().enabled = true;
    }


    //active when LeaderBoard button clicked
    public void showRanks()
    {
        //when game service is initialized Mobile.ShowLeaderboardUI
        if (GameServices.IsInitialized())
        {
            //protocol for pulling game center on Android device
            GameServices.ShowLeaderboardUI("Rankings", TimeScope.Today);
            GameServices.LoadScores("Rankings", OnScoresLoaded);
        }
        else
        {
            // Without initialized game services the leaderboard doesn't open, and this is only
            // logged.
            Debug.Log("No score loaded.");
        }
    }


    //active when Rate button clicked
    public void rateGame()
    {
        // Whether a prompt actually appears is up to the store platform.
        StoreReview.RequestRating();
    }


    //callback for loaded leaderboard scores
    void OnScoresLoaded(string leaderboardName, IScore[] scores)
    {
        // A null or empty array is treated as no scores.
        if (scores != null && scores.Length > 0)
        {
            Debug.Log("Loaded " + scores.Length + " from leadeboard " + leaderboardName);
            foreach (var score in scores)
            {
                Debug.Log("Score: " + score.value + "; rank: " + score.rank);
            }
        }
        else
            Debug.Log("No score loaded.");
    }

    //active when share button clicked
    public void share()
    {
        //if the image captured call shareimage
        StartCoroutine(SaveScreenshot());
        Advertising.ShowBannerAd(BannerAdPosition.Bottom);
    }

    //call from share()
    IEnumerator SaveScreenshot()
    {
        Advertising.HideBannerAd();

        //wait for the shot to take place
        yield return new WaitForEndOfFrame();
        // Runs after this frame has finished rendering, so the saved screenshot holds the complete
        // frame.
        Sharing.ShareImage(Sharing.SaveScreenshot("screenshot"), "Can you get further? Play now on Google play https://play.google.com/store/apps/details?id=com.TelraVex.SwerveKing", "");
    }

    //call from startOver()
    //Keep records of how many times player restart
    public void ReportLevelRestarted(int TrackID)
    {
        // track_id 2 marks a restart, and startGame sends 1. time_elapsed is in seconds since the
        // current scene loaded.
        AnalyticsEvent.Custom("level_restarted", new Dictionary<string, object>
        {
            { "track_id", TrackID },
            { "time_elapsed", Time.timeSinceLevelLoad }
        });
    }

    //call from startGame()
    //Keep records of how many times player start
    public void ReportGameStarted(int TrackID)
    {
        AnalyticsEvent.Custom("game_started", new Dictionary<string, object>
        {
            { "track_id", TrackID },
            { "time_elapsed", Time.timeSinceLevelLoad }
        });
    }

    //call from wavespawner
    public static void ReportWaveProgress(int TrackID, string wave)
    {
        // Static so WaveSpawner can call it directly. It reports wave_name together with seconds
        // since the scene loaded.
        AnalyticsEvent.Custom("wave_progress", new Dictionary<string, object>
        {
            { "track_id", TrackID },
            { "wave_name", wave },
            { "time_elapsed", Time.timeSinceLevelLoad }
        });
    }

    //invoked in restartVisible which is stat of restart
    IEnumerator DestroyPlayer()
	{
        yield return new WaitForSeconds(1);
        Destroy(GameObject.FindGameObjectWithTag("Player"));
    }

    //invoked in restartVisible
    IEnumerator Restart()
	{
        yield return new WaitForSeconds(1);
        gm.restartMenu.SetActive(true);
    }

    /// <summary>
    /// Loops until this object is destroyed. It hides the credit every 3 s, so the credit set by
    /// RandomTrack shows for at most about 3 s.
    /// </summary>
    IEnumerator HideCredits()
    {
        while (true)
        {
            yield return new WaitForSeconds(3);
            gm.artistCredit.SetActive(false);
        }
    }

    //invoked in Update()
    void SpawnCloud(Transform[] _cloud)
    {

        //random selection of spawn point for cloud
        Transform point = cloudSpawnPoint[Random.Range(0, cloudSpawnPoint.Length)];


        //random index of cloudsArray
        randomCloud = Random.Range(0, _cloud.Length);

        //do the timer and instantiate
        if (timer >= 2)
        {
            //clone gameob with pos and rotations
            Instantiate(_cloud[randomCloud], point.position, point.rotation);
            timer = 0;
        }
    }
    /// <summary>
    /// Uses the AudioSource on gm's own object. The credit text is the clip's asset name plus a
    /// fixed suffix.
    /// </summary>
    public void RandomTrack()
    {
        //selection of audio array in engine audio source
        int selectedTrack = Random.Range(0, randomTrack.Length);

        //pull component of another obj: audio,
        gm.GetComponent<AudioSource>().clip = randomTrack[selectedTrack];

        //play it
        gm.GetComponent<AudioSource>().Play();

        //put the component with the name of thee track playing: attach text to the object //input string concat
        gm.artistCredit.GetComponent<Text>().text = gm.GetComponent<AudioSource>().clip.name + " " + "- DUSK 'Alex Morrow'";
    }
}
