/*
 * In mouse mode (Config.controls 0), a left click places curseur, the target Player walks toward,
 * and flashes this sprite, which then fades out. While this object overlaps a LaucherEvent-tagged
 * collider, it keeps calling the player's sendAction.
 */
using UnityEngine;

public class MouseCursor : MonoBehaviour {
	public bool fade;
	public float posX;
	public float posY;
	public GameObject curseur;
	public GameObject player;
	public SpriteRenderer s;
	public Collider2D c;
	float alpha;
	public GameObject render;
	
	public bool isLaunchE;
	// Use this for initialization
	void Start () {
		fade=true;
		transform.position=GameObject.Find("Spawn").transform.position;
		s=GetComponent<SpriteRenderer>();
		alpha=0.0f;
		s.color=new Color(s.color.r,s.color.g,s.color.b,alpha);
		isLaunchE=false;
	}
	
	// Update is called once per frame
	void Update(){
		if(Config.controls==0){
			if(Input.GetMouseButtonDown(0))
			{
				Vector3 curPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector3 temp = new Vector3(curPos.x,curPos.y,1f);
				curseur.transform.position=temp;
				print("CURSEUR : "+curseur.transform.position.ToString());
				alpha=1f;
			}
		}
	}
	void FixedUpdate(){
		if(alpha>0 && fade){
			// At 0.05 per physics step, a full flash fades from 1 to 0 in 20 steps.
			alpha-=0.05f;
		}
		s.color=new Color(s.color.r,s.color.g,s.color.b,alpha);
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		isLaunchE= (coll.gameObject.tag=="LaucherEvent");
	}
	
	void OnTriggerStay2D(Collider2D coll)
	{
		isLaunchE= (coll.gameObject.tag=="LaucherEvent");
		if(isLaunchE){
			player.GetComponent<Player>().sendAction();
		}
	}

}
