/*
 * Moves the player toward the curseur object each physics step: horizontally under gravity
 * normally, or straight onto it in god mode, where gravity is off. It drives the Animator "state"
 * from movement and carries the player toward posEchelle while state is 2. It forwards
 * "Interaction" to the last Interactif-tagged trigger, only after Interact(true). Teleports and
 * resets move the cursor too, or the player would walk back.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public GameObject curseur;
	/// <summary>
	/// Per-step distances for MoveTowards, in world units per FixedUpdate. setSpeed picks between
	/// them.
	/// </summary>
	private const float DEFAULT_SPEED=0.06f;
	private const float BOAT_SPEED=0.09f;
	private const float EMEU_SPEED=0.1f;
	private GameObject haloPlayer;
	
	int sens;

	public bool act;
	bool godMode;
	
	CameraFollow sCam;
	float speed;
	GameObject cam;
	public Animator anim;
	public int default_state;
	public int state;
	public PolygonCollider2D collider;
	public Collider2D collMess;
	
	public AudioSource sonPerso;
	public AudioClip sonMarche;
	
	
	public Vector2[] posEchelle;
	// Use this for initialization
	void Start () {
		transform.position=GameObject.Find("Spawn").transform.position;
		haloPlayer=GameObject.Find("halo-player-interact");
		curseur=GameObject.Find("MouseCursor");
		cam=GameObject.Find("Main Camera");
		sCam=cam.GetComponent<CameraFollow>();
		speed=DEFAULT_SPEED;
		sens=1;
		default_state=0;
		state = default_state;
		act=false;
		godMode=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Config.controls!=-1){
			if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)){
				Config.controls=0;
			}
		}
		if(Input.GetKeyDown(KeyCode.G)){
			toggleGod(!godMode);
		}
		// Falling to y -100 or lower sends the player back to Spawn.
		if(isOOB()){
			Reset();
			print("RESET");
		}
		
	}
	void FixedUpdate(){
		Vector2 pos = curseur.transform.position;
		// Outside god mode only x follows the cursor; y is kept so that gravity and collisions
		// handle height.
		Vector2 tempPos=new Vector2(pos.x,transform.position.y);
		if(godMode){
			tempPos=new Vector2(pos.x,pos.y);
			Teleport(new float[]{tempPos.x,tempPos.y});
		}else{
			MoveMouse(tempPos);
		}
		// Only states below 2 or from 6 up take idle or walk from movement; 2 to 5 are left to
		// other code. Example: with default_state 6, idle is 6 and walking is 7; otherwise walking
		// is 1.
		if( (state<2 && state!=4) || state>=6){
			if(transform.position.x==pos.x){
				state = default_state;
			}else{
				print("MOVING");
				if(default_state==6){
					state=7;
				}else{
					state = 1;
				}
				if(sonMarche != null){
					// The step sound starts only when nothing is playing, so it is not restarted
					// every physics step.
					if(!sonPerso.isPlaying){
						sonPerso.PlayOneShot(sonMarche,1.0F);
					}
				}
			}
		}
		anim.SetInteger("state",state);
		if(state==2){
			MoveEchelle();
		}
		
	}
	/// <summary>
	/// Does nothing until Interact(true) has set act. collMess must already have been set by an
	/// Interactif trigger.
	/// </summary>
	public void sendAction()
	{
		if(act)
		{
			collMess.gameObject.SendMessage("Interaction");
		}
	}
	public void Interact(bool a)
	{
		act=a;
		haloPlayer.GetComponent<SpriteRenderer>().enabled=a;
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.tag=="Wall"){
			print("Collision : WALL");
			ForceStop();
		}
	}
	void OnCollisionStay2D(Collision2D coll){
		if(coll.gameObject.tag=="Wall"){
			print("Collision : WALL");
			ForceStop();
		}
	}
	
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.tag=="Interactif"){
			collMess=coll;
		}
	}
	void OnTriggerStay2D(Collider2D coll){
		if(coll.gameObject.tag=="Interactif"){
			collMess=coll;
		}
	}
	void OnTriggerExit2D(Collider2D coll){
		coll=null;
	}
	void MoveMouse(Vector2 dir){
		transform.position = Vector2.MoveTowards(transform.position, dir, speed);
		FlipMouse(dir.x);
	}
	
	public void ForceStop(){
		// States 0 and 3 are left alone. Any other state is set back to default_state and the
		// sound stops.
		if(anim.GetInteger("state")!=0 && anim.GetInteger("state")!=3){
			anim.SetInteger("state",default_state);		
			sonPerso.Stop();
		}
	}
	/// <summary>
	/// Sets localScale.x to 1 or -1 to face the cursor. When the x values are equal, the last
	/// facing is kept.
	/// </summary>
	void FlipMouse(float cursX){
		Vector3 theScale = transform.localScale;
		if(cursX<transform.position.x){
			sens=-1;
		}else if(cursX>transform.position.x){
			sens=1;
		}
		theScale.x=sens;
		transform.localScale=theScale;
	}
	
	/// <summary>
	/// Runs every step while state is 2. Input and gravity are off and the collider is disabled
	/// while the player heads to posEchelle[1]. With god mode on, the next FixedUpdate teleports
	/// onto the cursor, so the height check passes and control, collider and gravity return.
	/// </summary>
	void MoveEchelle(){
		Config.controls=-1;
		toggleGod(true);
		print(this.GetComponent<Rigidbody2D>().gravityScale);
		collider.enabled=false;
		curseur.transform.position=posEchelle[1];
		MoveMouse(curseur.transform.position);
		if(transform.position.y==curseur.transform.position.y){
			print("Fin echelle");
			collider.enabled=true;
			toggleGod(false);
			Config.controls=0;
			state = 0;
		}
	}
	/// <summary>
	/// Exactly two points are required; only the second is used as the target.
	/// </summary>
	void echelle(Vector2[] pos){
		if(pos.Length==2){
			posEchelle=pos;
		}else{
			throw new UnityException("Exception : Echelle() ne prend que 2 positions");
		}
	}
	/// <summary>
	/// Unknown ids fall back to the default speed.
	/// </summary>
	public void setSpeed(int i){
		switch(i){
			case 0:speed=DEFAULT_SPEED;break;
			case 1:speed=BOAT_SPEED;break;
			case 2:speed=EMEU_SPEED;break;
			default:speed=DEFAULT_SPEED;break;
		}
	}
	public void Teleport(float[] pos){
		if(pos.Length!=2){
			throw new UnityException("Teleport : le tableau ne prend que 2 pos");
		}
		float x=pos[0];
		float y=pos[1];
		Vector2 t=new Vector2(x,y);
		transform.position=t;
		curseur.transform.position=t;
	}
	/// <summary>
	/// Moves the camera and the Soleil object along with the player, keeping their offsets.
	/// Example: player x 10, camera x 7 and target x 50 give dCam_X 3, so the camera goes to x 47.
	/// </summary>
	public void ForceTeleport(float[] pos){
		if(pos.Length!=2){
			throw new UnityException("Teleport : le tableau ne prend que 2 pos");
		}
		float x = pos[0];
		float y = pos[1];
		float tempXC = x;
		float tempYC = y;
		float tempXS = x;
		float tempYS = y;
		GameObject cam =  GameObject.Find("Main Camera");
		GameObject soleil= GameObject.Find("Soleil");
		float dCam_X= transform.position.x-cam.transform.position.x; // DISTANCE PLAYER CAM
		float dCam_Y= transform.position.y-cam.transform.position.y; // DISTANCE PLAYER CAM
		float dSol_X= transform.position.x-soleil.transform.position.x; // DISTANCE PLAYER SOLEIL
		float dSol_Y= transform.position.y-soleil.transform.position.y; // DISTANCE PLAYER SOLEIL
		
		if(transform.position.x>cam.transform.position.x){
			tempXC=x-Mathf.Abs(dCam_X);
		}else if(transform.position.x<cam.transform.position.x){
			tempXC+=Mathf.Abs(dCam_X);
		}
		if(transform.position.y>cam.transform.position.y){
			tempYC=y-Mathf.Abs(dCam_Y);
		}else if(transform.position.y<cam.transform.position.y){
			tempYC=y+Mathf.Abs(dCam_Y);
		}
		//SOLEIL
		if(transform.position.x>soleil.transform.position.x){
			tempXS=x-Mathf.Abs(dSol_X);
		}else if(transform.position.x<soleil.transform.position.x){
			tempXS=x+Mathf.Abs(dSol_X);
		}
		if(transform.position.y>soleil.transform.position.y){
			tempYS=y-Mathf.Abs(dSol_Y);
		}else if(transform.position.y<soleil.transform.position.y){
			tempYS=y+Mathf.Abs(dSol_Y);
		}

		Vector3 c =new Vector3(tempXC,tempYC,cam.transform.position.z);
		cam.transform.position=c;
		Vector3 s =new Vector3(tempXS,tempYS,soleil.transform.position.z);
		soleil.transform.position=s;
		
		Vector2 t=new Vector2(x,y);
		transform.position=t;
		curseur.transform.position=t;
		
	}
	void Reset(){
		Vector3 t = GameObject.Find("Spawn").transform.position;
		transform.position=t;
		
		curseur.transform.position=t;
		if(collider.enabled==false){
			collider.enabled=true;
		}
		speed = DEFAULT_SPEED;
		state = 0;
		toggleGod(false);
	}
	bool isOOB(){
		return transform.position.y<=-100;
	}
	void superSpeed(){
		float defaultS=DEFAULT_SPEED;
		float boatS= BOAT_SPEED;
		boatS=0.5f;
		if(speed==defaultS){
			speed=boatS;
		}else{
			speed=defaultS;
		}
		print("SUPERSPEED :"+speed);
	}
	void PrintPos(){
		print(transform.position.ToString());
	}
	
	/// <summary>
	/// God mode zeroes gravity; leaving it sets a gravity scale of 2.
	/// </summary>
	void toggleGod(bool b){
		godMode=b;
		if(godMode){
			this.GetComponent<Rigidbody2D>().gravityScale=0;
		}else{
			this.GetComponent<Rigidbody2D>().gravityScale=2;
		}
	}
}
