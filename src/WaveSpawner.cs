/*
 * Runs traffic waves as a state machine driven by Update: a countdown in COUNTING starts the
 * SpawnWave coroutine, which spawns the wave's cars and then sets WAITING. While waiting, each
 * frame checks for cars tagged "Car" and for the player's hit flag. A cleared wave plays a sound,
 * advances the wave and raises CarSpeed, while a crash disables the component. Static methods
 * reach the instance through ws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;
using UnityEngine.SceneManagement;

public class WaveSpawner : MonoBehaviour
{
    /// <summary>
    /// Shared instance, set in Awake from the object tagged "GM"; the static methods read
    /// waveTracker and lastWave through it.
    /// </summary>
    public static WaveSpawner ws;
    public Text changetext;
    public Text statUiText;
    int RandomVehicle;
    // traffic's speed
    public float CarSpeed = 40;
    /// <summary>
    /// One-based number of the current wave; starts at 1 and rises with each completed wave except
    /// the last one.
    /// </summary>
    public int waveTracker;
    /// <summary>
    /// Waves finished before the current one, set to waveTracker - 1 when a wave starts; used for
    /// the UI text and achievements.
    /// </summary>
    public int lastWave;
    public AudioClip victorySfx;
    public AudioClip crash;
    public AudioSource audioSrc;
    public bool gameComplete = false;

    //if player is alive
    bool playerIsAlive = true;

    public enum SpawnState { SPAWNING, WAITING, COUNTING}

    [System.Serializable]
    public class Wave
    {
        public string name;
        public Transform[] enemy;
        public int count;
        public float rate;
    }
    public Wave[] waves;
    private int nextWave;
    //accessor for next waves
    public int NextWave
    {
        get { return nextWave +1; }
    }

    // Readonly property
    public float WaveCountdown
    {
        get { return waveCountdown;  }
    }
    public float timeBetweenWaves = 5f;
    private float waveCountdown;
    private float searchCountdown = 1f;  // check after every second
    private SpawnState state = SpawnState.COUNTING;

    public SpawnState State
    {
        get { return state; }
    }
    void Awake()
    {
        //singleton/instance 
        if(ws == null)
        {
            ws = GameObject.FindGameObjectWithTag("GM").GetComponent<WaveSpawner>();
        }
            
    }
    public Transform[] spawnPoints;

    void Start()
    {
        if (spawnPoints.Length == 0)
        {
            Debug.LogError("No spawn points referenced.");
        }
        waveCountdown = timeBetweenWaves;
        waveTracker = 1;
    }

    void Update()
    //if spawnWave wasn't complete stop wave, enemy still alive
    {
        // The countdown is not touched while WAITING; the method leaves the frame unless the wave
        // was just cleared, so the timer only runs again after WaveCompleted resets it.
        if (state == SpawnState.WAITING)
        {
            if(!EnemyIsAlive() && PlayerIsAlive())
            {
                WaveCompleted();
            } else if (!PlayerIsAlive())
            {
                    StopSpawning();
                    // The run is over, so no wave starts again after the crash.
                    enabled = false;
                    return;
            } else
            {
                return;
            }
        }
        //if wave is complete, run next wave
        if (waveCountdown <= 0)
        {
            // SpawnWave sets SPAWNING before its first yield, so the coroutine starts only once
            // even though waveCountdown stays at or below zero until the wave ends.
            if (state != SpawnState.SPAWNING)
            {
                StartCoroutine(SpawnWave(waves[nextWave]));
            }
        } else
        {
            waveCountdown -= Time.deltaTime;
        }
    }
    //reset wave variables and goes onto the next wave
    void WaveCompleted()
    {
        Debug.Log("Wave Completed!");
        audioSrc.clip = victorySfx;
        audioSrc.Play();
        state = SpawnState.COUNTING;
        //start the timer between waves
        waveCountdown = timeBetweenWaves;
        // reset cartracker and next wave if all waves completed
        if (nextWave + 1 > waves.Length - 1)
        {
            nextWave = 0;
            Debug.Log("ALL WAVES COMPLETE! Looping...");
            gameComplete = true;
        }
        else
        {
            nextWave++;
            waveTracker++;
            // SpeedIncrement reads the already raised waveTracker, so finishing the first wave
            // sets waveTracker to 2 and CarSpeed to 65.
            ws.CarSpeed = SpeedIncrement();
        }


    }
    void StopSpawning()
    {
        StartCoroutine(StopSpawn());
        
    }
    IEnumerator StopSpawn()
    {
        yield return new WaitForSeconds(0.1f);
        nextWave = 0;
        Debug.Log("Stopped Spawing.");
    }

    bool EnemyIsAlive()
    {
        searchCountdown -= Time.deltaTime;
        searchCountdown = 1f; 
        // The wave counts as cleared only when no object tagged "Car" is left in the scene.
        if(GameObject.FindGameObjectWithTag("Car") == null)
        {
            return false;
        }
        return true;
    }

    bool PlayerIsAlive()
    {
        searchCountdown -= Time.deltaTime;
        searchCountdown = 1f;
        if(Player.player.hit == true)
        {
            Debug.Log("Player is dead");
            return false;
        }
        Debug.Log("Player is alive");
        return true;


    }

    //spawning wave
    IEnumerator SpawnWave( Wave _wave)
    {
        Debug.Log("Spawning Wave: " + _wave.name);
        GameMaster.ReportWaveProgress(3,"Last wave completed " + waveTracker);
        changetext.text = _wave.name;
        //Change score UI to add new total of speed drivers passed

        lastWave = waveTracker - 1;
        ChangeUI(lastWave.ToString());
        state = SpawnState.SPAWNING;
        
        // spawn
        for (int i = 0; i < _wave.count; i++)
        {
            SpawnEnemy(_wave.enemy);
            // rate is spawns per second: a rate of 2 waits 0.5 seconds between cars. With a count
            // of zero the wave goes straight to WAITING.
            yield return new WaitForSeconds(1f / _wave.rate);
        }
        
        state = SpawnState.WAITING;

        yield break;
    }

    void ChangeUI(string v)
    {
        // waveTracker 2 means exactly one completed wave, the only case that takes the singular
        // form.
        if(waveTracker == 2)
        {
            statUiText.text = v + " wave completed.";
        } else
        statUiText.text = v + " waves completed.";
    }
    public static float SpeedIncrement()
    {

        // Maps the wave number to a traffic speed; numbers outside 1 to 10 return 0.
        switch(ws.waveTracker)
        {
            case 1:
                return 60f;
            case 2:
                return 65f;
            case 3:
                return 70f;
            case 4:
                return 71f;
            case 5:
                return 75f;
            case 6:
                return 78f;
            case 7:
                return 81f;
            case 8:
                return 85f;
            case 9:
                return 90f;
            case 10:
                return 92f;
            default:
                return 0;
        }
    }

    

    public static void achievments()
    {
        
        if (GameServices.IsInitialized())
        {
            // Runs only once game services are initialized; a lastWave from 1 to 10 is posted as
            // the "Rankings" score, and waves 1, 3 and 6 also unlock an achievement.
            switch (ws.lastWave)
            {
                // case statements for score
                case 1:             
                    GameServices.UnlockAchievement("achievement1");
                    GameServices.ReportScore(1,"Rankings");
                    break;
                case 2:
                    GameServices.ReportScore(2, "Rankings");
                    break;
                case 3:
                    GameServices.UnlockAchievement("achievement2");
                    GameServices.ReportScore(3, "Rankings");
                    break;
                case 4:
                    GameServices.ReportScore(4, "Rankings");
                    break;
                case 5:
                    GameServices.ReportScore(5, "Rankings");
                    break;
                case 6:
                    GameServices.UnlockAchievement("achievement3");
                    GameServices.ReportScore(6, "Rankings");
                    break;
                case 7:
                    GameServices.ReportScore(7, "Rankings");
                    break;
                case 8:
                    GameServices.ReportScore(8, "Rankings");
                    break;
                case 9:
                    GameServices.ReportScore(9, "Rankings");
                    break;
                case 10:
                    GameServices.ReportScore(10, "Rankings");
                    break;
                default:
                    break;
            }
        }
    }
    void SpawnEnemy(Transform[] _enemy)
    {
        // Random.Range with int bounds excludes the upper bound, so both indexes stay inside their
        // arrays when those are not empty.
        Transform spawnPoint = spawnPoints[Random.Range(0, spawnPoints.Length)];
        RandomVehicle = Random.Range(0, _enemy.Length);
        Instantiate(_enemy[RandomVehicle], spawnPoint.position, spawnPoint.rotation);

    }
    
}
