/*
 * Bobs the object up and down between its starting height and max, moving SPEED world units each
 * frame.
 */
using UnityEngine;

public class FlyingFX : MonoBehaviour {
	public bool rand=true;
	public float oPosY;
	public float posY;
	public float min;
	public float max;
	bool up;
	public float SPEED;
	// Use this for initialization
	void Start () {
		up=true;
		oPosY=transform.position.y;
		posY=transform.position.y;
		min=oPosY;
		// With rand, SPEED becomes 1 to 1.5 times the preset value, or times 0.05 when none is
		// set, and max is start plus one.
		if(rand){
			if(SPEED==0){
				SPEED=Random.Range(1f,1.5f)*0.05f;
			}else{
				SPEED=Random.Range(1f,1.5f)*SPEED;
			}
			max=oPosY+1f;
		}else{
			if(SPEED==0){
				SPEED=0.002f;
			}
			if(max==0){
				max=oPosY+1f;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		posY=transform.position.y;
		// It turns down only after passing max, but turns up as soon as it reaches min.
		if(posY>max){
			up=false;
		}
		if(posY<=min){
			up=true;
		}
		if(up){
			posY+=SPEED;
			Vector3 temp = new Vector3 ( transform.position.x, posY, transform.position.z);
			transform.position = temp;
		}else{
			posY-=SPEED;
			Vector3 temp = new Vector3 ( transform.position.x, posY, transform.position.z);
			transform.position = temp;
		}
		
	}
}
