/*
 * Passes iSun to Main's setISun each time the player enters this trigger and prints the change.
 */
using UnityEngine;

public class TriggerSun : MonoBehaviour {
	public GameObject main;
	public GameObject sun;
	public int iSun;
	// Use this for initialization
	void Start () {
		main = GameObject.Find("Main");
		sun= GameObject.Find("Soleil");
	}
	
	void OnTriggerEnter2D (Collider2D hit) {
		if (hit.gameObject.tag == "Player"){
			main.GetComponent<Main>().setISun(iSun);
			print("CHANGE SUN - "+iSun);
		}
	}
}
