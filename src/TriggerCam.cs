using UnityEngine;

public class TriggerCam : MonoBehaviour {
	public float newCap=0.1f;
	public bool stopY;
	public float zoom;
	private GameObject cam;
	// Use this for initialization
	void Start () {
		cam = GameObject.Find("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter2D (Collider2D hit) {
		if (hit.gameObject.tag == "Player"){
			// This needs CameraFollow on "Main Camera". The values stay until another trigger
			// overwrites them.
			cam.GetComponent<CameraFollow>().stopY = stopY;
			cam.GetComponent<CameraFollow>().cap = newCap;
			//modify cam parameters
		}
	}
}
