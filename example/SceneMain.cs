// The Main scene, as the engine would load it from the scene file: the objects the scripts find
// by name, with the components and the inspector values they read, and one object for each
// trigger and effect. Scene data only; the scripts do the rest.
using DigitalRuby.SimpleLUT;
using UnityEngine;

public static class SceneMain {
	// Registered so that SceneManager.LoadScene("Main") builds it again.
	public static void Charger(){
		// Host.Load destroys the objects of any earlier scene and clears its coroutines, then runs
		// Construire.
		Host.scenes["Main"] = Construire;
		Host.Load("Main");
	}
	/// <summary>
	/// Every object is added to Host.scene at once, active, at world position (x, y, 0).
	/// </summary>
	static GameObject Objet(string nom, float x = 0f, float y = 0f, string tag = "Untagged"){
		GameObject go = new GameObject(nom);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}
	/// <summary>
	/// The Collider2D is added ahead of the script, so a contact command hands this zone's collider
	/// to whatever touches it.
	/// </summary>
	static T Zone<T>(string nom, string tag = "Untagged") where T : MonoBehaviour, new(){
		GameObject go = Objet(nom, 0f, 0f, tag);
		go.AddComponent<Collider2D>();
		return go.AddComponent<T>();
	}
	/// <summary>
	/// Fields are set right after AddComponent and before any Host.Frame, so each script's Awake
	/// and Start already see them.
	/// </summary>
	static void Construire(){
		GameObject canvasStart = Objet("canvasStart");
		GameObject menuPause = Objet("menuPause");
		// Starts inactive: GameObject.Find skips it, while Programme.Objet still finds it.
		menuPause.SetActive(false);
		Main main = Objet("Main").AddComponent<Main>();
		main.canvasStart = canvasStart;
		main.canvasPersos = Objet("canvasPersos");
		// These are created empty; the tests expect children under SunStates, Evenements and
		// ListLevelsActifs after the first frame.
		Objet("SunStates");
		Objet("Evenements");
		Objet("ListLevelsActifs");
		Config config = Objet("Config").AddComponent<Config>();
		config.menuSt = canvasStart;
		config.menuP = menuPause;
		// The UI sound source sits on Config's own object, where MenuPause reads the clip name it
		// recorded.
		config.sonUI = config.gameObject.AddComponent<AudioSource>();
		// The tests compare these clip names, pop and click.
		config.sonPopMenu = new AudioClip{name = "pop"};
		config.sonClicBtn = new AudioClip{name = "click"};
		Objet("SoundManager").AddComponent<SoundManager>();
		Objet("Spawn");

		Player player = Objet("Player", 0f, 0f, "Player").AddComponent<Player>();
		player.anim = player.gameObject.AddComponent<Animator>();
		// A PolygonCollider2D is also a Collider2D, so Contact finds it through
		// GetComponent<Collider2D>.
		player.collider = player.gameObject.AddComponent<PolygonCollider2D>();
		player.gameObject.AddComponent<Rigidbody2D>();
		player.sonPerso = player.gameObject.AddComponent<AudioSource>();
		player.sonMarche = new AudioClip{name = "footsteps"};
		MouseCursor curseur = Objet("MouseCursor").AddComponent<MouseCursor>();
		curseur.gameObject.AddComponent<SpriteRenderer>();
		// Its own collider lets "stay MouseCursor launcher0" pass something to the launcher.
		curseur.c = curseur.gameObject.AddComponent<Collider2D>();
		curseur.curseur = curseur.gameObject;
		curseur.player = player.gameObject;

		// Tagged MainCamera so that Camera.main returns it; CameraSuitLeJoueur expects it to keep
		// y -1.5.
		GameObject camera = Objet("Main Camera", 0f, -1.5f, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollow>();
		GameObject parallax = Objet("CameraParallax");
		// ZoomALaMolette starts from this size of 15.
		parallax.AddComponent<Camera>().orthographicSize = 15f;
		parallax.AddComponent<SimpleLUT>();
		GameObject soleil = Objet("Soleil", 0f, 10f);
		soleil.AddComponent<SpriteRenderer>();
		soleil.AddComponent<Soleil>();
		Objet("Soleil2").AddComponent<SpriteRenderer>();
		Objet("halo").AddComponent<SpriteRenderer>();
		// After the sun, so that it takes the halo's colour of the same frame.
		GameObject haloPlayer = Objet("halo-player-interact");
		// Hidden until the player is in an interactive zone, as EvenementInteractif checks.
		haloPlayer.AddComponent<SpriteRenderer>().enabled = false;
		haloPlayer.AddComponent<HaloPlayer>();

		// Starts inactive; in EvenementInteractif, entering trigEvent0 shows it and leaving hides
		// it.
		GameObject launcher = Objet("launcher0", 0f, 0f, "LaucherEvent");
		launcher.AddComponent<Collider2D>();
		launcher.SetActive(false);
		Zone<TriggerEvent>("trigEvent0", "Interactif").gameObject.AddComponent<Interactif>().launcher = launcher;
		// trigEvent1 to trigEvent15 start by themselves. eventN must match the number in the name,
		// because Event.Launch finds its trigger by "trigEvent"+i.
		for(int i = 1; i < 16; i++){
			TriggerEvent trig = Zone<TriggerEvent>("trigEvent"+i);
			trig.isAuto = true;
			trig.eventN = i;
			if(i == 1){
				trig.animPnjHd = Objet("pnjHd").AddComponent<Animation>();
				trig.animBulleParle = Objet("bulleParle").AddComponent<Animation>();
				// The parent setter keeps the world position, so both stay at (0, 0) and from then
				// on move with the zone.
				trig.animPnjHd.transform.parent = trig.transform;
				trig.animBulleParle.transform.parent = trig.transform;
			}
		}
		Zone<TriggerLevel>("trigLevel2").newLevelCurr = 2;
		Zone<TriggerLevel>("trigLevel5").newLevelCurr = 5;
		Zone<TriggerSun>("trigSun4").iSun = 4;
		Zone<TriggerSon>("trigSon1").id = 1;
		TriggerCam trigCam = Zone<TriggerCam>("trigCam");
		trigCam.stopY = false;
		trigCam.newCap = 0.5f;
		// Three teleports: a plain one to x 10, an animated one to x 20 with state 3 for one
		// second, and a forced one to (-20, 5).
		TP tp = Zone<TP>("tp");
		tp.posX = 10f;
		TP tpAnim = Zone<TP>("tpAnim");
		tpAnim.isAnim = true;
		tpAnim.posX = 20f;
		tpAnim.seconds = 1f;
		tpAnim.state = 3;
		TP tpForce = Zone<TP>("tpForce");
		tpForce.forceTp = true;
		tpForce.posX = -20f;
		tpForce.posY = 5f;
		// At x 5, this is what "hit Player Wall" hits and what CameraSuitLeJoueur passes to
		// setTarget.
		Objet("Wall", 5f, 0f, "Wall").AddComponent<Collider2D>();

		// Starts at y 2; Effets expects its height to stay between 1.9 and 3.1.
		Objet("fxFlying", 0f, 2f).AddComponent<FlyingFX>();
		changeColorFX fxColor = Objet("fxColor").AddComponent<changeColorFX>();
		fxColor.gameObject.AddComponent<SpriteRenderer>();
		fxColor.go = true;
		// Red towards blue; Effets expects some blue after 60 frames.
		fxColor.c = new Color(1f, 0f, 0f);
		fxColor.targetC = new Color(0f, 0f, 1f);
		Objet("fxAnimSpeed").AddComponent<Animator>().gameObject.AddComponent<AnimSpeedFX>();
		Objet("fxRandomAnim").AddComponent<Animator>().gameObject.AddComponent<PickRandomAnimFX>();
		Objet("fxHue").AddComponent<NextHueFX>().nexthue = 0.5f;
	}
}
