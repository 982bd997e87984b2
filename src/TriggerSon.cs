using UnityEngine;

public class TriggerSon : MonoBehaviour {
	public int id=0;
	public int transition;
	private GameObject soundmanager;
	// Use this for initialization
	void Start () {
		soundmanager = GameObject.Find("SoundManager");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D (Collider2D hit) {
		if (hit.gameObject.tag == "Player"){
			// id indexes SoundManager.musics. Entering the current track's zone still fades out
			// the others.
			soundmanager.GetComponent<SoundManager>().load(id);
		}
	}

}
