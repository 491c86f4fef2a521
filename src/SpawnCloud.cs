/*
 * Spawns a copy of the clouds prefab at this object's position and rotation forever, after a
 * random delay of one to three seconds each time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnCloud : MonoBehaviour
{
    public Transform clouds;
    void Start()
    {
        StartCoroutine(spawnCloud());
    }
    IEnumerator spawnCloud()
    {
while (true)
        {
            yield return new WaitForSeconds(Random.Range(1f, 3f));
            Instantiate(clouds, transform.position, transform.rotation); 

            
        }
    }
}
