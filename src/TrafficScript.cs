using UnityEngine;

public class TrafficScript : MonoBehaviour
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
        MoveCars();
    }

    void MoveCars()
    {
        // Read every frame, so a CarSpeed change also applies to cars already on screen.
        // Horizontal velocity is kept.
        speed = WaveSpawner.ws.CarSpeed;

        body.velocity = new Vector2(body.velocity.x, -speed);

    }
}
