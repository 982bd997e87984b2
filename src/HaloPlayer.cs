/*
 * Each frame, tints and scales the "halo-player-interact" sprite with the RGB of the "halo"
 * sprite, which Soleil animates, at a fixed alpha.
 */
using UnityEngine;

public class HaloPlayer : MonoBehaviour {
	public GameObject halo;
	public GameObject haloSoleil;
	public Color c;
	public float scale=0.2f;
	public float alpha=0.4f;
	// Use this for initialization
	void Start ()
	{
		haloSoleil=GameObject.Find("halo");
		halo=GameObject.Find("halo-player-interact");
		c=new Color(0f,0f,0f,1f);
	}
	
	// Update is called once per frame
	void Update ()
	{	
		// Only the hue follows the sun halo; alpha comes from this component's own field.
		c=new Color(haloSoleil.GetComponent<SpriteRenderer>().color.r,haloSoleil.GetComponent<SpriteRenderer>().color.g,haloSoleil.GetComponent<SpriteRenderer>().color.b,alpha);
		halo.transform.localScale=new Vector3(scale,scale,1f);
		halo.GetComponent<SpriteRenderer>().color=c;
	}
}
