using System.Collections;
using UnityEngine;

public class CameraShake1 : MonoBehaviour
{
    float shakeEnd;
    bool shaking;

    //called at Player hit
    public void ShakeIt()
    {
        // A hit while shaking only makes the shake last longer, so the camera still goes back to
        // where it was before the first hit.
        shakeEnd = Time.time + Player.player.length;
        if (!shaking)
        {
            StartCoroutine(Shake(Camera.main.transform.position));
        }
    }

    // Moves the camera by up to Player.player.amt each frame, then puts it back.
    IEnumerator Shake(Vector3 origin)
    {
        shaking = true;
        while (Time.time < shakeEnd)
        {
            Camera.main.transform.position = origin + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * Player.player.amt;
            yield return null;
        }
        Camera.main.transform.position = origin;
        shaking = false;
    }
}
