/*
 * Gives the Animator a random playback speed from 0.5 to 1.5, negated when reverse is set.
 */
using UnityEngine;

public class AnimSpeedFX : MonoBehaviour {

	public float s;
	public bool reverse;
	// Use this for initialization
	void Start () {
		s=Random.Range (0.5f ,1.5f);
		if(reverse){
			s=-1f*s;
			print(s);
		}
		GetComponent<Animator>().speed=s;
		if(reverse){
			print(GetComponent<Animator>().speed);
		}
	}
	
}
