/*
 * Spawns one of two obstacle prefabs at its own position at random intervals, and tracks whole
 * wall-clock seconds since Start in elapsedSeconds.
 */
using UnityEngine;

using System;
public class Spawner : MonoBehaviour {

    public GameObject obsatcle1, obsatcle2;
    Vector2 whereToSpawn;
    public int spawnRate;
    public int objectToSpawn;
    float nextSpawn = 0.0f;

    //Timer
    public int elapsedSeconds;
    public DateTime startTime;
    public DateTime currentTime;

	// Use this for initialization
	void Start () {
        startTime = DateTime.Now;
	}
	
	// Update is called once per frame
	void Update () {
        currentTime = DateTime.Now;
        elapsedSeconds = (int)(currentTime - startTime).TotalSeconds;

        if (Time.time > nextSpawn) { 

            // The integer range excludes its maximum, so only 0 or 1 comes out, one per prefab.
            objectToSpawn = UnityEngine.Random.Range(0, 2);
        whereToSpawn = new Vector2(transform.position.x, transform.position.y);

            switch (objectToSpawn)
            {
                case 0:
                    // The wait is 0 to 4 whole seconds, and a 0 lets the very next frame spawn
                    // again.
                    spawnRate = UnityEngine.Random.Range(0, 5);
                    nextSpawn = Time.time + spawnRate;
                    Instantiate(obsatcle1, whereToSpawn, Quaternion.identity);
                    break;

                case 1:
                    spawnRate = UnityEngine.Random.Range(0, 5);
                    nextSpawn = Time.time + spawnRate;
                    Instantiate(obsatcle2, whereToSpawn, Quaternion.identity);
                    break;
            }
        }
	}
}
