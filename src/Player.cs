/*
 * Moves the player by the first touch, or by the keyboard axes when there is no touch, until
 * hitting a Car-tagged object sets hit and input stops. On that crash it plays WaveSpawner.ws's
 * crash clip, stops GameMaster.gm's engine audio, shakes the camera and calls
 * GameMaster.restartVisible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{

    public Vector3 moveDir;
    public float speed = 100;
    float deltaX, deltaY;
    public Rigidbody2D myBody;
    public static Player player;
    public Vector2 touch_Pos;
    public bool hit;
    public Touch touch;
    public float amt = 0.01f; //for indicate the right amount of screen shake
    public float length = 0.02f; //how long the shake go on for


    // Use this for Awake
    void Awake()
    {

        // Only the first Awake fills the static reference, and it is found by the Player tag.
        if (player == null)

            player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    // Use this for initialization
    void Start()
    {
        myBody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
         if(Input.touchCount > 0 && (hit != true))
        {
            TouchControls();
        }

        else if (Input.touchCount <= 0 && (hit != true))
        {
            KeyBoardControls(); 
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Car")
        {
            Debug.Log("you hit" + col.gameObject.tag);

            WaveSpawner.ws.audioSrc.clip = WaveSpawner.ws.crash;
            WaveSpawner.ws.audioSrc.Play();
            GameMaster.gm.engineAudioSrc.Stop();

            GameMaster.gm.GetComponent<CameraShake1>().ShakeIt();
            hit = true;
            GameMaster.restartVisible(hit);
        }
    }

    IEnumerator UnpauseGame()
    {
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 1;
    }



    void TouchControls()
    {
        touch = Input.GetTouch(0);
        touch_Pos = Camera.main.ScreenToWorldPoint(touch.position);

        switch (touch.phase)
        {
            case TouchPhase.Began:
                //resume game when player tap again
                Time.timeScale = 1;
                AudioListener.pause = false;

                // Storing the finger's offset lets each later move keep that offset, so the player
                // doesn't jump under the finger; for example, a touch at x 2 on a player at x 1
                // gives deltaX 1, and a drag to 3 moves the player to 2.
                deltaX = touch_Pos.x - transform.position.x;
                deltaY = touch_Pos.y - transform.position.y;
                break;
            case TouchPhase.Moved:
                myBody.MovePosition(new Vector2(touch_Pos.x - deltaX, touch_Pos.y - deltaY));
                break;
            case TouchPhase.Ended:
                myBody.velocity = Vector2.zero;
                break;
        }
    }

    void KeyBoardControls()
    {
        moveDir.x = Input.GetAxis("Horizontal");
        moveDir.y = Input.GetAxis("Vertical");

        // At full axis, a 0.02 s frame moves 100 × 0.02 = 2 units.
        transform.position += moveDir * speed * Time.deltaTime;
    }
}
