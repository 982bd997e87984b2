/*
 * While go is set, eases the sprite colour toward targetC each frame and keeps its alpha. c is
 * applied once at start.
 */
using UnityEngine;

public class changeColorFX : MonoBehaviour {
	public bool go;
	public Color c;
	public Color targetC;
	public float speed=0.003f;
	public bool random=true;
	// Use this for initialization
	void Start ()
	{
		GetComponent<SpriteRenderer>().color = c;
		if(random){
			speed=Random.Range(0.001f,0.01f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(go){
			float pasR;
			float pasB;
			float pasG;
			float r = GetComponent<SpriteRenderer>().color.r;
			float g = GetComponent<SpriteRenderer>().color.g;
			float b = GetComponent<SpriteRenderer>().color.b;
			// Each frame closes speed's fraction of the remaining gap. With speed 0.01, a gap of 1
			// becomes 0.99.
			pasR=Mathf.Lerp(r,targetC.r,speed);
			pasG=Mathf.Lerp(g,targetC.g,speed);
			pasB=Mathf.Lerp(b,targetC.b,speed);
			
			GetComponent<SpriteRenderer>().color = new Color(pasR,pasG,pasB,GetComponent<SpriteRenderer>().color.a);
		}
	}
}
