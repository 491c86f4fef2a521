using UnityEngine;

public class MoveClouds : MonoBehaviour
{
    Rigidbody2D body;
    GameObject waveSpawner;
    WaveSpawner ws;
    
    float speed;

    // Use this for initialization
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        MoveCloud();
    }

    void MoveCloud()
    {
        speed = 20;
        
        Debug.Log("Current Speed: " + speed);
        


        // Vertical speed is reset every frame to 20 units/s downward, and any horizontal velocity
        // is kept.
        body.velocity = new Vector2(body.velocity.x, -speed);
    }
}
