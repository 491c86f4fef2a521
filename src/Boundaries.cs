/*
 * Keeps a sprite fully on screen: Start caches the screen's top-right corner in world space and
 * half the sprite's size, and LateUpdate clamps the position after other scripts have moved it
 * that frame.
 */
using UnityEngine;

public class Boundaries : MonoBehaviour {
    Vector2 screenBounds;
    float objectWidth, objectHeight;

    // Use this for initialization
    void Start() {
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        objectWidth = transform.GetComponent<SpriteRenderer>().bounds.size.x / 2;
        objectHeight = transform.GetComponent<SpriteRenderer>().bounds.size.y / 2;
    }

    // LateUpdate runs after normal Update loop
    void LateUpdate() {
        Vector3 viewPos = transform.position;
        // The range is symmetric about zero; for example, a bound of 3 and a half-width of 0.5
        // give -2.5 to 2.5.
        viewPos.x = Mathf.Clamp(viewPos.x, screenBounds.x * -1 + objectWidth, screenBounds.x - objectWidth);
        viewPos.y = Mathf.Clamp(viewPos.y, screenBounds.y * -1 + objectHeight, screenBounds.y - objectHeight);
        transform.position = viewPos;
    }
}
