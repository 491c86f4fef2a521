using UnityEngine;

public class Scrolling : MonoBehaviour {

	public float speed = 4;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Offset comes from total elapsed time rather than being accumulated, and it follows
        // Time.timeScale.
        Vector2 offset = new Vector2(0, Time.time * speed);
        GetComponent<Renderer>().material.mainTextureOffset =  offset;
	}
}
