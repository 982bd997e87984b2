/*
 * Runs event eventN on the Main object, either when Interaction is called or on its own when the
 * player enters while isAuto is true and done is false.
 */
using UnityEngine;

public class TriggerEvent : MonoBehaviour {
	public bool isAuto;
	public bool done;
	private GameObject main;
	public Sprite playerHd;
	public Sprite pnjHd;
	public Animation animPnjHd;
	public Animation animBulleParle;
	
	public int eventN;
	// Use this for initialization
	void Start () {
		main = GameObject.Find("Main");
	}
	
	public void Interaction () {
		main.GetComponent<Main>().LaunchEvent(eventN);
		
	}

	void OnTriggerEnter2D (Collider2D hit) {
		if (hit.gameObject.tag == "Player" && isAuto==true && done==false){
			Interaction();
		}
	}
}
