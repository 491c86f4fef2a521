/*
 * Destroys its object once its renderer is no longer visible to any camera.
 */
using UnityEngine;

public class DestroyInstance : MonoBehaviour {

    void OnBecameInvisible() {
        Destroy(gameObject);
        Debug.Log("Destoyed");
	}
}
