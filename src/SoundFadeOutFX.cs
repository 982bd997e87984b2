using UnityEngine;

public class SoundFadeOutFX : MonoBehaviour {
	public float v;
	// Use this for initialization
	void Start () {
		v=1; //100% du son
	}
	
	// Update is called once per frame
	void Update () {
		// Volume drops 0.01 per frame, so a full-volume track is destroyed after about 100 frames.
		v = GetComponent<AudioSource>().volume - 0.01f;
		GetComponent<AudioSource>().volume = v;

		if(v<=0f){ //si 0% du son, destruction
			Destroy(gameObject);
		}
	}
}
