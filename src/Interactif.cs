/*
 * Trigger zone for the player. With a launcher set, entering shows the launcher and arms
 * Player.sendAction through Interact(true). Without one, entering fires the player's action at
 * once. Leaving disarms it and hides the interaction halo.
 */
using UnityEngine;


public class Interactif : MonoBehaviour {
	
	private GameObject main;
	private GameObject player;
	private GameObject haloPlayer;
	private GameObject bulle;
	private GameObject imgBulle;
	public GameObject launcher;
	public float posBulleX;
	public float posBulleY;
	public Sprite spriteBulle;
	
	void Start () {
			main=GameObject.Find("Main");
			player=GameObject.Find("Player");
			haloPlayer=GameObject.Find("halo-player-interact");
	}

	// TRIGGER COLLIDER
	void OnTriggerEnter2D(Collider2D hit)
	{
		// Unity still delivers trigger callbacks to disabled components, so this check is what
		// makes disabling the zone stop it.
		if(enabled)
		{
			if(hit.gameObject.tag=="Player")
			{
				if(launcher != null)
				{
					launcher.SetActive(true);
					hit.GetComponent<Player>().Interact(true);
				}
				else
				{
					player.GetComponent<Player>().sendAction();
				}
			}
		}
	}
	void OnTriggerExit2D(Collider2D hit)
	{
		if(enabled)
		{
			if(hit.gameObject.tag=="Player"){
				if(launcher != null)
				{
					launcher.SetActive(false);
					hit.GetComponent<Player>().Interact(false);
				}
				
				haloPlayer.GetComponent<SpriteRenderer>().enabled=false;
			}
		}
	}
	
	public void afficherBulle()
	{
	}
	
	public void cacherBulle()
	{
	}
	
	
}
