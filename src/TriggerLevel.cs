/*
 * Sets Main's current level to newLevelCurr whenever the player enters this trigger.
 */
using UnityEngine;

public class TriggerLevel : MonoBehaviour {
	
	private Main refMain;
	public int newLevelCurr;
	// Use this for initialization
	void Start () {
		refMain = GameObject.Find("Main").GetComponent<Main>();
	}
	void OnTriggerEnter2D (Collider2D hit) {
		if (hit.gameObject.tag == "Player"){
			refMain.setLevelNum(newLevelCurr);
		}
	}
}
