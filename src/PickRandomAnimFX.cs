/*
 * Sets a random Animator "state" from 0 to maxState-1. With 3, that is 0, 1 or 2.
 */
using UnityEngine;

public class PickRandomAnimFX : MonoBehaviour {
	public int state;
	public int maxState=3;
	// Use this for initialization
	void Start () {
		state= Random.Range(0,maxState);
		GetComponent<Animator>().SetInteger("state",state);
	}
	
}
