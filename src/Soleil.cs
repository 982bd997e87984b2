/*
 * Each frame, animates the sun toward Main's active SunState. The Soleil, Soleil2 and halo sprites
 * each step toward their colour row, the object eases toward the state's height, and its x follows
 * the player. The current colours live in r through b3, which changeColor updates after applying,
 * so animColor starts from the last applied value.
 */
using UnityEngine;

public class Soleil : MonoBehaviour {
	float r;
	float g;
	float b;
	
	float r2;
	float g2;
	float b2;
	
	float r3;
	float g3;
	float b3;
	
	Color rgb1;
	Color rgb2;
	Color rgb3;
	
	
	GameObject s;
	GameObject s2;
	GameObject halo;
	
	const float SPEED_ANIM = 0.5f;
	
	public SunState state;
	public float posY;
	public float speedFollow;
	public float scale;
	/// <summary>
	/// Alpha of all three sprites, set to 255 in Start.
	/// </summary>
	byte alpha;
	
	// Use this for initialization
	void Start () {

		s=GameObject.Find("Soleil");
		s2=GameObject.Find("Soleil2");
		halo=GameObject.Find("halo");
		
		state=GameObject.Find("Main").GetComponent<Main>().getSunState();

		r=state.getRGB()[0][0];
		g=state.getRGB()[0][1];
		b=state.getRGB()[0][2];
		
		r2=state.getRGB()[1][0];
		g2=state.getRGB()[1][1];
		b2=state.getRGB()[1][2];
		
		r3=state.getRGB()[2][0];
		g3=state.getRGB()[2][1];
		b3=state.getRGB()[2][2];
		
		posY=state.getPosY();
		speedFollow=1.0f;
		scale=state.getScale();
		
		alpha=255;
		
		// Start applies the colours at once; Update then moves them gradually.
		changeColor(r,g,b,1);
		changeColor(r2,g2,b2,2);
		changeColor(r3,g3,b3,3);
	}
	
	// Update is called once per frame
	void Update () {
		state=GameObject.Find("Main").GetComponent<Main>().getSunState();
		followPlayer(speedFollow);
		// scale is taken from the state only in Start.
		setScale(scale);
		animPos(state.getPosY(),0.05f);
		animColor(state.getRGB()[0][0],state.getRGB()[0][1],state.getRGB()[0][2],SPEED_ANIM,1);
		animColor(state.getRGB()[1][0],state.getRGB()[1][1],state.getRGB()[1][2],SPEED_ANIM,2);
		animColor(state.getRGB()[2][0],state.getRGB()[2][1],state.getRGB()[2][2],SPEED_ANIM,3);
	}
	void followPlayer(float speed){
		Transform target = GameObject.Find("Player").transform;
		// Each frame closes speed times deltaTime of the gap. At speedFollow 1 and 60 frames per
		// second, that is about 1.7 percent.
		float x= Mathf.Lerp(transform.position.x, target.position.x, speed * Time.deltaTime);
		
		Vector3 temp = new Vector3 (x, transform.localPosition.y, transform.position.z);
		transform.position=temp;
	}

	void animPos(float endY, float speed){
		// With speed 0.05 at 60 frames per second, the height closes only about 0.08 percent of
		// the gap per frame.
		float y= Mathf.Lerp(transform.position.y, endY, Time.deltaTime * speed);
		Vector3 temp = new Vector3 (transform.position.x, y, transform.position.z);
		transform.position=temp;
		posY=endY;
	}
	bool isColor(int red,int green,int blue){
		return r==red && b==blue && g==green;
	}
	/// <summary>
	/// Moves each channel of one part by speed toward the target, clamped so it never overshoots.
	/// Part 1 is Soleil, 2 is Soleil2 and 3 is the halo. Example: red 246 moving toward 255 at 0.5
	/// per frame gets there in 18 frames.
	/// </summary>
	void animColor(float red,float green,float blue, float speed, int part){
		
		float tempR;
		float tempG;
		float tempB;
		if(part==1){
			tempR=r;
			tempG=g;
			tempB=b;
		}else if(part==2){
			tempR=r2;
			tempG=g2;
			tempB=b2;
		}else if(part==3){
			tempR=r3;
			tempG=g3;
			tempB=b3;
		}else{
			throw new UnityException("Il n'y a que 3 couleurs possibles dans le soleil");
		}
		if(tempR<red){
			tempR+=speed;
			if(tempR>red){
				tempR=red;
			}
		}else if(tempR>red){
			tempR-=speed;
			if(tempR<red){
				tempR=red;
			}
		}
		if(tempG<green){
			tempG+=speed;
			if(tempG>green){
				tempG=green;
			}
		}else if(tempG>green){
			tempG-=speed;
			if(tempG<green){
				tempG=green;
			}
		}
		if(tempB<blue){
			tempB+=speed;
			if(tempB>blue){
				tempB=blue;
			}
		}else if(tempB>blue){
			tempB-=speed;
			if(tempB<blue){
				tempB=blue;
			}
		}
		
		changeColor(tempR,tempG,tempB,part);
	}
	 
	//[X]APPLIQUE LA COULEUR DU SOLEIL EN FONCTION DES VALEURS RGB ENTREE
	void changeColor(float red, float green, float blue, int part){
		if(r>=0 && r<=255 && r>=0 && r <= 255 && r >= 0 && r <=255)
		{
			// The byte cast truncates, so 246.5 shows as 246 while the stored float keeps the
			// half.
			Color c = new Color32((byte)red,(byte)green,(byte)blue,alpha);
			if(part==1)
			{	
				s.GetComponent<SpriteRenderer>().color=c;
				r=red;
				b=blue;
				g=green;
			}
			else if(part==2)
			{
				s2.GetComponent<SpriteRenderer>().color=c;
				r2=red;
				b2=blue;
				g2=green;
			}
			else if(part==3)
			{
				halo.GetComponent<SpriteRenderer>().color=c;
				r3=red;
				b3=blue;
				g3=green;
			}else{
				throw new UnityException("Erreur - Le soleil n'a que 3 couleurs");
			}
		}else{
			throw new UnityException("Erreur - Une couleur du soleil n'est pas [0,255]");
		}
	}
	

	void setScale(float i){
		Vector3 temp = new Vector3(i,i,i);
		s.transform.localScale = temp;
	}
	
    void setR(float red)
    {
		r=red;
	}
	
    void setB(float blue)
    {
		b=blue;
	}
    void setG(float green)
    {
		g=green;
	}
}
