/*
 * Plays looping background music per zone and switches tracks with a fade. Start fills musics,
 * whose indexes are the ids that load receives, and starts the first track. load creates a new
 * looping AudioSource object for the requested track when it differs from currMusique. unload then
 * gives each other track object found by name a SoundFadeOutFX, which lowers its volume every
 * frame and destroys it at zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
	public bool musiqueActive;
	public bool SonsActifs;

	public int currTriggerId;
	public List<Son> currListSons;
	public int currMusique;
	public List<List<Son>> listSons;
	public List<Musique> musics;
	// Use this for initialization
	private void Start () {
		// This order fixes the ids: 0 is musique_ilot, 1 musique_bato, 2 musique_village, 3
		// musique_autruche. currMusique starts at 0, which matches the track started below.
		musics = new List<Musique>(){Musique.musique_ilot, Musique.musique_bato, Musique.musique_village, Musique.musique_autruche};
		loadFromRessources(Son.step_grass1);
		loadFromRessources(Musique.musique_ilot);
	}
	/// <summary>
	/// From track 0, load(2) creates the village object, sets currMusique to 2 and fades the ilot
	/// object. Calling load(2) again creates nothing but still fades any other track object left.
	/// An id outside 0 to 3 that differs from currMusique throws from the list index.
	/// </summary>
	public void load(int id){
		if(currMusique!=id){
			loadMusique(id);
		}
		unload(id);
	}
	private void loadSons(int i){
	}
	private void loadMusique(int i){
		loadFromRessources(musics[i]);
		currMusique = i;
	}
	private void unload(int exceptId){
		GameObject elem = null;
		List<GameObject> deleteList = new List<GameObject>();
		for(int i=0; i< musics.Count; ++i){
			// Lookup is by the exact name given when the object was created, so a track object
			// must keep that name to be found and faded.
			elem = GameObject.Find("music_"+musics[i]);
			if(i!=exceptId && elem!=null){
				deleteList.Add(elem);
			}
		}

		foreach (GameObject m in deleteList){
				// At full volume the fade takes about a hundred frames, since each frame lowers
				// the volume by 0.01.
				m.AddComponent<SoundFadeOutFX>();
		}

	}
	private void loadFromRessources(Musique m){
		AudioClip music = null;
		GameObject songobject = null;
		switch( m){
			case Musique.musique_ilot:
				// Resources.Load takes a path under a Resources folder. The as cast leaves the
				// clip null if the asset is missing or is not audio.
				music = Resources.Load("Sounds/Reditumtab1") as AudioClip;
				songobject = new GameObject("music_"+ Musique.musique_ilot);
				// Needs an object named SoundManager in the scene, otherwise Find returns null and
				// this line throws.
				songobject.transform.parent = GameObject.Find("SoundManager").transform;
				songobject.AddComponent<AudioSource>();
				songobject.GetComponent<AudioSource>().clip = music;
				songobject.GetComponent<AudioSource>().loop = true;
				songobject.GetComponent<AudioSource>().Play();
				break;
			case Musique.musique_bato:
				music = Resources.Load("Sounds/Reditumboat") as AudioClip;
				songobject = new GameObject("music_" + Musique.musique_bato);
				songobject.transform.parent = GameObject.Find("SoundManager").transform;
				songobject.AddComponent<AudioSource>();
				songobject.GetComponent<AudioSource>().clip = music;
				songobject.GetComponent<AudioSource>().loop = true;
				songobject.GetComponent<AudioSource>().Play();
				break;
			case Musique.musique_village:
				music = Resources.Load("Sounds/Reditumtab2b") as AudioClip;
				songobject = new GameObject("music_" + Musique.musique_village);
				songobject.transform.parent = GameObject.Find("SoundManager").transform;
				songobject.AddComponent<AudioSource>();
				songobject.GetComponent<AudioSource>().clip = music;
				songobject.GetComponent<AudioSource>().loop = true;
				songobject.GetComponent<AudioSource>().Play();
				break;
			case Musique.musique_autruche:
				music = Resources.Load("Sounds/ReditumAutru1") as AudioClip;
				songobject = new GameObject("music_" + Musique.musique_autruche);
				songobject.transform.parent = GameObject.Find("SoundManager").transform;
				songobject.AddComponent<AudioSource>();
				songobject.GetComponent<AudioSource>().clip = music;
				songobject.GetComponent<AudioSource>().loop = true;
				songobject.GetComponent<AudioSource>().Play();
				break;
			default:
				print("Le son ne peut pas être chargé !");
				music = null;
				songobject = null;
			break;
		}
	}
	private void loadFromRessources(Son son){
		AudioClip music = null;
		GameObject songobject = null;
		switch(son){
			case Son.step_grass1:
				music = Resources.Load("Sounds/0 - All/Ch_FootstepsGrass_1") as AudioClip;
				// The footstep source gets its clip here but is neither looped nor played.
				songobject = new GameObject("son_" + Son.step_grass1);
				songobject.transform.parent = GameObject.Find("SoundManager").transform;
				songobject.AddComponent<AudioSource>();
				songobject.GetComponent<AudioSource>().clip = music;
				break;
			case Son.step_grass2:
				break;
			case Son.step_grass3:
				break;
			case Son.step_wood1:
				break;
			case Son.stairs:
				break;
			case Son.animal1: //cow
				break;
			case Son.animal2: //donkey
				break;
			case Son.animal3: //horse
				break;
			case Son.birds1:
				break;
			case Son.birds2:
				break;
			case Son.birds3:
				break;
			case Son.boat:
				break;
			case Son.water_shore:
				break;
			case Son.ascete1:
				break;
			case Son.ascete2:
				break;
			case Son.ascete3:
				break;
			case Son.sun:
				break;

			default:
				print("Le son ne peut pas être chargé !");
				music = null;
				songobject = null;
			break;
		}
	}
}
