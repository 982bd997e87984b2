/*
 * Sets up the scene in Awake. It keeps a sliding window of three instantiated level prefabs around
 * the current level, builds one Event per scene trigger, and builds one SunState per row of three
 * colour tables. Other scripts read the active SunState through getSunState, which Update
 * refreshes from iSun each frame, so setISun takes effect on the next Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class Main : MonoBehaviour {
	
	public int gameState;
	public GameObject canvasStart;
	public GameObject canvasPersos;
	
	public int lvlId;
	int[] lvlActifs;
	List<string> lvlPrefabs;
	
	public bool doInstance=true;
	
	
	public static int iEvent;
	List<Event> listEvent;
	List<GameObject> listTrigEvent;
	
	public List<SunState> listSun;
	SunState sunActif;
	int iSun;
	
	float[][] rgb1;
	float[][] rgb2;
	float[][] rgb3;
	
	
	/// <summary>
	/// Awake fills all lists and the active sun before any Start runs, which is what lets
	/// Soleil.Start read getSunState.
	/// </summary>
	void Awake(){
		lvlPrefabs=new List<string>();
		string[] tempLvl= {"Prefabs/Level1","Prefabs/Level1.5","Prefabs/Level2","Prefabs/Level2.5","Prefabs/Level3","Prefabs/Level3.5"};
		for(int i=0;i<tempLvl.Length;i++){
			lvlPrefabs.Add(tempLvl[i]);
		}
		// -1 matches no level, so the following setLevelNum(0) never takes the unchanged-level
		// early return.
		lvlId=-1;
		lvlActifs= new int[]{0,1,2};	
		setLevelNum(0);
		
		
		canvasPersos.SetActive(true);
		canvasStart.SetActive(true);
		gameState=0;
		Config.controls=-1;
		listEvent=new List<Event>();
		listTrigEvent=new List<GameObject>();
		// Each id needs a scene object named trigEvent plus the id, or createEvent throws and the
		// rest of Awake is skipped. Creation order makes each id equal its list index, which
		// LaunchEvent relies on.
		createEvent(0,  true);
		createEvent(1,  true);
		createEvent(2,  true);
		createEvent(3,  true);
		createEvent(4,  true);
		createEvent(5,  true);
		createEvent(6,  true);
		createEvent(7,  true);
		createEvent(8,  true);
		createEvent(9,  true);
		createEvent(10, true);
		createEvent(11, true);
		createEvent(12, true);
		createEvent(13, true);
		createEvent(14, true);
		createEvent(15, true);
		iEvent=0;
		
		iSun=0;
		// Channel values are on a 0 to 255 scale, which Soleil casts to bytes. Row i belongs to
		// sun state i.
		rgb1 = new float[][]{
        
		new float[]{  0, 0, 0},			// DNIT (ID=0)
		new float[]{246, 195,  86},		// N1 (ID=1)
		new float[]{255, 140,  50},		// N2 (ID=2)
		new float[]{255, 200,  50},		// N3 (ID=3)
		new float[]{255, 255, 192},		// JOUR (ID=4)
		new float[]{237,  99,  99},		// RNIT (ID=5)
		new float[]{142,  57,  57},		// 6 (BI1)
        new float [] {142, 57, 57},		//  (BI1)
	    new float [] {  0,  0 , 0}      // (BI2)
        
        
		};
		
		
		rgb2 = new float[][] {
			new float[]{  0,   0,   0},
			new float[]{213,  85, 28},
			new float[]{213,  85, 28},
			new float[]{213,  85, 28},
			new float[]{150, 230, 140},
			new float[]{180, 255, 240},
			new float[]{213,  85,  28},
            new float [] { 153, 226, 196 },
            new float [] {  0,  0,  0 }

		};
		
		
		rgb3 = new float[][]{
			new float[]{200,   0, 200},
			new float[]{205,  20,  20},
			new float[]{205,  20,  20},
			new float[]{205,  20,  20},
			new float[]{255, 205,  55},
			new float[]{255,  50,  0},
			new float[]{205,  20,  85},
            new float [] {227, 28, 214 },
            new float [] {200, 0, 200 }
		};
		// Row i of each table is read together below, so all three tables must have the same
		// number of rows.
		if(rgb1.Length != rgb2.Length || rgb1.Length != rgb3.Length || rgb2.Length != rgb3.Length){
			throw new UnityException("Les tab RGB n'ont pas les memes tailles");
		}
		
		listSun = new List<SunState>();
		createSunState(0, rgb1[0], rgb2[0], rgb3[0], -10.0f, 0.5f);
		createSunState(1, rgb1[1], rgb2[1], rgb3[1], 5.0f   , 0.7f);
		createSunState(2, rgb1[2], rgb2[2], rgb3[2], 5.0f   , 0.7f);
		createSunState(3, rgb1[3], rgb2[3], rgb3[3], 10.0f  , 0.7f);
		createSunState(4, rgb1[4], rgb2[4], rgb3[4], 12.0f  , 0.7f);
		createSunState(5, rgb1[5], rgb2[5], rgb3[5], 35.0f  , 0.7f);
		createSunState(6, rgb1[6], rgb2[6], rgb3[6], 15.0f  , 0.7f);
		createSunState(7, rgb1[7], rgb2[7], rgb3[7], 15.0f  , 0.7f);
		createSunState(8, rgb1[8], rgb2[8], rgb3[8], 6.5f   , 0.7f);
		
		sunActif = listSun[iSun];
	}
	void Update(){
		if(gameState==1){
			canvasStart.SetActive(false);
		}
		// Re-read every frame so that a setISun call shows up here. An iSun outside 0 to 8 throws.
		sunActif=listSun[iSun];
	}

	
	public SunState getSunState(){
		return sunActif;
	}
	public void setISun(int a){
		iSun=a;
	}

	/// <summary>
	/// Each SunState lives on its own new GameObject, parented under the scene object "SunStates".
	/// </summary>
	void createSunState(int id, float[] tab1, float[] tab2, float[] tab3, float y, float s){
		GameObject go = new GameObject("sunState"+id);
		SunState ss = go.AddComponent<SunState>();
		ss.setSunState(id, tab1, tab2, tab3, y, s);
		go.transform.parent=GameObject.Find("SunStates").transform;
		listSun.Add(ss);
	}
	
	
	//EVENT
	public void LaunchEvent(int i){
    	print("LAUNCH EVENT"+i);
		listEvent[i].Launch(i);
		iEvent=i;
    
  	}
	void createEvent(int id, bool rep){
		GameObject trig;
		string t = "trigEvent"+id;
		if(GameObject.Find(t) != null){
			trig= GameObject.Find(t);
			// The trigger object goes into listTrigEvent at the same index as its Event.
			GameObject go = new GameObject("e"+id);
			Event ev =go.AddComponent<Event>();
			ev.setEvent(id, rep);
			go.transform.parent=GameObject.Find("Evenements").transform;
			listEvent.Add(go.GetComponent<Event>());
			listTrigEvent.Add(trig);
		}else{
			throw new UnityException("createEvent() : Le trigger correspondant a l'event "+id+" n'a pas été trouvé.");
		}
	}
	//FIN EVENT
	
	public void setGameState(int i){
		if(i==0 || i==1){
			gameState=i;
		}else{
			throw new UnityException("L'état du jeu ne peut etre que 1 ou 0");
		}
	}
	private void instantiateLevel(int id){
		
		// The instance is renamed InstLevel_ plus its index, which is the name setLevelNum and
		// destroyLevel later find it by.
		GameObject newL = GameObject.Instantiate(Resources.Load(lvlPrefabs[id])) as GameObject;
		newL.transform.name="InstLevel_"+id;
		newL.transform.parent=GameObject.Find("ListLevelsActifs").transform;
	}
	private void destroyLevel(int id){
		GameObject.Destroy(GameObject.Find("InstLevel_"+id));
	}
	/// <summary>
	/// Keeps the previous, current and next levels instantiated, wrapping around the list, and
	/// destroys levels that leave that window. Repeating the current id does nothing.
	/// </summary>
	public void setLevelNum(int i){
		if(doInstance){
			if(i==lvlId){
				print("ID Level Inchange :"+i);
				return;
			}else{
				lvlId=i;
				print("lvlId="+lvlId);
				
				int lvl1=i-1;
				int lvl2=i; //= CURRENT
				int lvl3=i+1;
			
				// With six prefabs, i=5 gives {4,5,0} and i=0 gives {5,0,1}. Any other i gives
				// {i-1,i,i+1}.
				if(i==lvlPrefabs.Count-1){ // JE SUIS SUR LE DERNIER LVL - DONC JE REMET CELUI D'AVANT - LE CURRENT - ET LE PREMIER
					lvl3=0;
				}if(i==0){				// JE SUIS SUR LE PREMIER LVL - DONC JE REMET LE DERNIER - LE CURRENT - ET CELUI D'APRES
					lvl1=lvlPrefabs.Count-1;
				}
			
				int[] previous = {-1,-1,-1};
				for(int j=0;j<lvlActifs.Length;j++){
					previous[j]=lvlActifs[j];
				}
			
				lvlActifs=new int[]{lvl1,lvl2,lvl3};
			
			
				for(int j=0;j<lvlActifs.Length;j++){
					// Only levels with no InstLevel_ object yet are created, so levels already in
					// the window stay as they are.
					if(GameObject.Find("InstLevel_"+lvlActifs[j]) == null)
					{
						print("Creation du Level "+lvlActifs[j]);
						instantiateLevel(lvlActifs[j]);
					}
				}
				int temp=0;
				bool go=true;
				string[] splitter = {"_"};
				// Each old level still present is kept if its id is in the new window and
				// destroyed otherwise; go and temp are reset after each one. Example: moving from
				// 0 to 1 turns {5,0,1} into {0,1,2}, so only level 5 is destroyed.
				for(int j=0;j<previous.Length;j++){
					if(GameObject.Find("InstLevel_"+previous[j]) != null){
						GameObject g =  GameObject.Find("InstLevel_"+previous[j]);
						string[] sp = g.transform.name.Split(splitter,System.StringSplitOptions.None);
						int previousId=int.Parse(sp[1]);
						
						for (;go && temp < lvlActifs.Length;temp++){
							if(lvlActifs[temp] == previous[j]){
								print ("["+j+"] : Level "+lvlActifs[temp]+" existant ");
								go=false;
							}
						}
						temp=0;
						if(go){
							destroyLevel(previous[j]);
							print("Level "+previous[j]+" detruit");
						}else{
							go=true;
						}
					}
				}
			}
		}
	}
}
