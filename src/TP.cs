/*
 * Teleports the player to (posX, posY) when it enters this trigger, by sending a message to the
 * player object.
 */
using UnityEngine;
using System.Collections;

public class TP : MonoBehaviour {
	public float posX;
	public float posY;
	public bool forceTp;
	public bool isAnim;
	public float seconds;
	public int state;
	public Animator anim;
	// Use this for initialization
	void Start () {
		// Requires an object named Player with an Animator when the scene starts.
		anim = GameObject.Find("Player").GetComponent<Animator>();
	}
	
	void OnTriggerEnter2D (Collider2D hit) {
		if (hit.gameObject.tag == "Player"){
			float[] posTab = new float[]{posX, posY};
			// forceTp wins over isAnim: a forced teleport sends ForceTeleport and never sets the
			// animation state.
			if(!forceTp){
				//Envoi des coordonnées au player en fonction du type de tp (anim ou pas)
				if(!isAnim){
					hit.transform.gameObject.SendMessage("Teleport", posTab,SendMessageOptions.DontRequireReceiver);
				}else{
					StartCoroutine(WaitAnim(hit, posTab, seconds));
				}
			}else{
				hit.transform.gameObject.SendMessage("ForceTeleport", posTab,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	/// <summary>
	/// Teleport is sent at once. Only Config.controls stays at -1 for sec seconds before going back
	/// to 0.
	/// </summary>
	IEnumerator WaitAnim(Collider2D hit, float[] pos, float sec) {
		Config.controls=-1;
		print(state);
		anim.SetInteger("state", state);
		hit.transform.gameObject.SendMessage("Teleport", pos,SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(sec);
		print("wait for "+sec + "s");
		Config.controls=0;
	}
}
