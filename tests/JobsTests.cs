/*
 * These tests drive the game end to end. Each test's constructor builds the Main scene and runs
 * one frame, then the test sends text commands through Programme.Executer, the same path as
 * standard input, and reads state back by object name. The checks read values the stubs record in
 * place of drawing or sound: positions, the Animator's state integer, an AudioSource's isPlaying
 * and last one-shot clip, and children found through parent links. A frame lasts a fixed 0.02
 * seconds, so frame counts convert to times. Static fields such as Config.controls and Main.iEvent
 * are read directly; controls is -1 while the player cannot act and 0 once play is allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DigitalRuby.SimpleLUT;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the game, through the example's Main scene and commands.
public class JobsTests {
	/// <summary>
	/// Host.Load inside Charger first destroys what the previous test left, and the one frame runs
	/// every Awake and Start.
	/// </summary>
	public JobsTests(){
		SceneMain.Charger();
		Host.Frame();
	}
	static void Run(params string[] commandes){
		foreach(string commande in commandes){
			Programme.Executer(commande);
		}
	}
	/// <summary>
	/// This also finds inactive objects, unlike GameObject.Find, so an inactive menuPause can still
	/// be checked.
	/// </summary>
	static GameObject Objet(string nom) => Programme.Objet(nom);
	static T Composant<T>(string nom) => Programme.Objet(nom).GetComponent<T>();
	static string[] Enfants(string nom) => Programme.Enfants(Objet(nom));
	static Vector3 Position(string nom) => Objet(nom).transform.position;
	/// <summary>
	/// The stub Animator gives 0 for a parameter never set.
	/// </summary>
	static int EtatAnime(string nom) => Composant<Animator>(nom).GetInteger("state");
	/// <summary>
	/// This starts play: game state 1 as an int argument, enableControls without one, then a frame.
	/// </summary>
	static void Jouer() => Run("call Main setGameState 1", "call Config enableControls", "frames 1");
	/// <summary>
	/// Only x and y are compared, each to 3 decimals.
	/// </summary>
	static void Proche(Vector3 attendu, Vector3 vu){
		Assert.Equal(attendu.x, vu.x, 3);
		Assert.Equal(attendu.y, vu.y, 3);
	}

	[Fact]
	public void EcranDeDemarrage(){
		// Each list keeps scene order, and the first shows level 0 between its neighbours 5 and 1.
		Assert.Equal(new[]{"InstLevel_5", "InstLevel_0", "InstLevel_1"}, Enfants("ListLevelsActifs"));
		Assert.Equal(Enumerable.Range(0, 16).Select(i => "e"+i), Enfants("Evenements"));
		Assert.Equal(Enumerable.Range(0, 9).Select(i => "sunState"+i), Enfants("SunStates"));
		Assert.True(Objet("canvasStart").activeSelf);
		Assert.Equal(-1, Config.controls);
		Assert.Contains("music_musique_ilot", Enfants("SoundManager"));
		Assert.True(Composant<AudioSource>("music_musique_ilot").isPlaying);
		Jouer();
		Assert.False(Objet("canvasStart").activeSelf);
		Assert.Equal(0, Config.controls);
	}

	[Fact]
	public void MarcheAuClic(){
		// Before play starts, a click leaves the cursor at the spawn; after Jouer the cursor goes
		// to the clicked point.
		Run("click 3 0", "frames 2");
		Proche(Position("Spawn"), Position("MouseCursor"));
		Jouer();
		Run("click -3 0", "frames 2");
		Proche(new Vector3(-3f, 0f, 0f), Position("MouseCursor"));
		// Two frames after clicking to the left, the player has gone 0.06, faces left with scale x
		// -1, walks in state 1, and has played footsteps.
		Assert.Equal(-0.06f, Position("Player").x, 4);
		Assert.Equal(-1f, Objet("Player").transform.localScale.x);
		Assert.Equal(1, EtatAnime("Player"));
		Assert.Equal("footsteps", Composant<AudioSource>("Player").oneShot.name);
		Run("frames 60");
		// After 60 more frames it stands exactly on -3 and is back to state 0.
		Assert.Equal(-3f, Position("Player").x);
		Assert.Equal(0, EtatAnime("Player"));
	}

	[Theory]
	[InlineData(1, 0.09f)]
	[InlineData(2, 0.1f)]
	[InlineData(7, 0.06f)]
	public void ModesDeVitesse(int mode, float vitesse){
		Jouer();
		// The distance after two frames depends on the mode: 1 gives 0.09, 2 gives 0.1, 7 gives
		// 0.06, the same as the plain walk in MarcheAuClic.
		Run("call Player setSpeed "+mode, "click 5 0", "frames 2");
		Assert.Equal(vitesse, Position("Player").x, 4);
	}

	[Fact]
	public void ModeDieu(){
		Jouer();
		// "key g" matches Input.GetKeyDown(KeyCode.G) through the lower-case name. In this mode
		// gravity is 0 and the player reaches (2, 3) in two frames; a second g restores gravity 2.
		Run("key g", "frames 1");
		Assert.Equal(0f, Composant<Rigidbody2D>("Player").gravityScale);
		Run("click 2 3", "frames 2");
		Proche(new Vector3(2f, 3f, 0f), Position("Player"));
		Run("key g", "frames 1");
		Assert.Equal(2f, Composant<Rigidbody2D>("Player").gravityScale);
	}

	[Fact]
	public void RetourAuSpawnApresChute(){
		Jouer();
		// A click at y -150 sends the player far below, and both the player and the cursor are
		// back at the spawn two frames later.
		Run("call Player setSpeed 1", "key g", "click 0 -150", "frames 2");
		Proche(Position("Spawn"), Position("Player"));
		Proche(Position("Spawn"), Position("MouseCursor"));
		Run("click 5 0", "frames 2");
		// After that return a walk covers 0.06 in two frames, not the 0.09 that mode 1 gives in
		// ModesDeVitesse.
		Assert.Equal(0.06f, Position("Player").x, 4);
	}

	[Fact]
	public void MurArreteLaMarche(){
		Jouer();
		Run("click 3 0", "frames 2");
		Assert.Equal(1, EtatAnime("Player"));
		// The hit stops the walk and its sound at once; the sound is playing again one frame
		// later.
		Run("hit Player Wall");
		Assert.Equal(0, EtatAnime("Player"));
		Assert.False(Composant<AudioSource>("Player").isPlaying);
		Run("frames 1");
		Assert.True(Composant<AudioSource>("Player").isPlaying);
	}

	[Fact]
	public void MenuPause(){
		Jouer();
		// Escape during a walk opens the pause menu, stops the player, takes the controls away and
		// plays pop.
		Run("click 3 0", "frames 2", "key escape", "frames 1");
		Assert.True(Objet("menuPause").activeSelf);
		Assert.Equal(0, EtatAnime("Player"));
		Assert.Equal(-1, Config.controls);
		Assert.Equal("pop", Composant<AudioSource>("Config").oneShot.name);
		Run("call Config cacherMenuPause", "call Config sonClickUI");
		Assert.False(Objet("menuPause").activeSelf);
		Assert.Equal(0, Config.controls);
		Assert.Equal("click", Composant<AudioSource>("Config").oneShot.name);
		bool quitte = false;
		Application.quitting += () => quitte = true;
		// ExitGame raises Application.quitting, the same event that ends Programme's read loop.
		Run("call Config ExitGame");
		Assert.True(quitte);
		GameObject main = Objet("Main");
		// SceneManager.LoadScene only requests the scene, so the new Main exists after the next
		// frame.
		Run("call Config ResetGame", "frames 1");
		Assert.NotSame(main, Objet("Main"));
		Assert.True(Objet("canvasStart").activeSelf);
	}

	[Fact]
	public void CameraSuitLeJoueur(){
		Run("call Player Teleport 10 0", "frames 1");
		// Worked example: after one frame the camera has moved 16% of the way from 0 to the
		// player's x 10, giving 1.6, and it keeps y -1.5.
		Proche(new Vector3(1.6f, -1.5f, 0f), Position("Main Camera"));
		Composant<CameraFollow>("Main Camera").setTarget(Objet("Wall"));
		Run("frames 1");
		// With the wall as target, 1.6 + (5 - 1.6) * 0.16 gives 2.144: another 16% of the
		// remaining distance.
		Assert.Equal(1.6f + (5f - 1.6f) * 0.16f, Position("Main Camera").x, 3);
	}

	[Fact]
	public void ZoomALaMolette(){
		Camera parallax = Composant<Camera>("CameraParallax");
		// Each notch changes the size by 0.2. From 12.1 a notch goes to 11.9 and the next is
		// ignored; from 16.8 it goes to 17 and stays there.
		Run("scroll 1", "frames 1");
		Assert.Equal(14.8f, parallax.orthographicSize, 3);
		Run("scroll -1", "frames 1");
		Assert.Equal(15f, parallax.orthographicSize, 3);
		parallax.orthographicSize = 12.1f;
		Run("scroll 1", "frames 1", "scroll 1", "frames 1");
		Assert.Equal(11.9f, parallax.orthographicSize, 3);
		parallax.orthographicSize = 16.8f;
		Run("scroll -1", "frames 1", "scroll -1", "frames 1");
		Assert.Equal(17f, parallax.orthographicSize, 3);
	}

	[Fact]
	public void ZoneDeCamera(){
		// "enter" sends OnTriggerEnter2D with the player's collider to trigCam's scripts, and the
		// camera takes that zone's values.
		Run("enter Player trigCam");
		Assert.False(Composant<CameraFollow>("Main Camera").stopY);
		Assert.Equal(0.5f, Composant<CameraFollow>("Main Camera").cap);
	}

	[Fact]
	public void ChargementDesNiveaux(){
		// The active levels are a window around the current one: level 2 gives 1, 2, 3, and level
		// 5 wraps round to give 4, 5, 0.
		Run("enter Player trigLevel2");
		Assert.Equal(new[]{"InstLevel_1", "InstLevel_2", "InstLevel_3"}, Enfants("ListLevelsActifs"));
		Run("enter Player trigLevel5");
		GameObject niveau = Objet("InstLevel_5");
		Run("enter Player trigLevel5");
		Assert.Equal(new[]{"InstLevel_4", "InstLevel_5", "InstLevel_0"}, Enfants("ListLevelsActifs"));
		// Entering the same level twice keeps the same InstLevel_5 object.
		Assert.Same(niveau, Objet("InstLevel_5"));
	}

	[Fact]
	public void SoleilDeZone(){
		Vector3 soleil = Position("Soleil");
		// Sun state 4 turns the sun's red to 1/255 and moves it up and right. halo-player-interact
		// copies the halo's colour with alpha 0.4.
		Run("call Player Teleport 10 0", "enter Player trigSun4", "frames 2");
		Assert.Equal(4, Composant<Main>("Main").getSunState().id);
		Assert.Equal(1f / 255f, Composant<SpriteRenderer>("Soleil").color.r, 4);
		Assert.True(Position("Soleil").x > soleil.x && Position("Soleil").y > soleil.y);
		Color halo = Composant<SpriteRenderer>("halo").color;
		Assert.Equal(new Color(halo.r, halo.g, halo.b, 0.4f), Composant<SpriteRenderer>("halo-player-interact").color);
	}

	[Fact]
	public void MusiqueDeZone(){
		// Music id 1 is musique_bato. It starts and loops, and after one frame musique_ilot is
		// down to 0.99.
		Run("enter Player trigSon1", "frames 1");
		Assert.True(Composant<AudioSource>("music_musique_bato").isPlaying && Composant<AudioSource>("music_musique_bato").loop);
		Assert.Equal(0.99f, Composant<AudioSource>("music_musique_ilot").volume, 3);
		Run("frames 110");
		// After 110 more frames the ilot music object is gone, leaving a step sound and bato.
		Assert.Equal(new[]{"son_step_grass1", "music_musique_bato"}, Enfants("SoundManager"));
	}

	[Fact]
	public void Teleports(){
		// The plain teleport moves the player and the cursor together.
		Run("enter Player tp");
		Proche(new Vector3(10f, 0f, 0f), Position("Player"));
		Proche(Position("Player"), Position("MouseCursor"));
		Jouer();
		// The animated teleport takes the controls away, sets state 3 and places the player at x
		// 20 at once.
		Run("enter Player tpAnim");
		Assert.Equal(-1, Config.controls);
		Assert.Equal(3, EtatAnime("Player"));
		Assert.Equal(20f, Position("Player").x);
		// 55 frames of 0.02 seconds make 1.1 seconds, past the one second set on tpAnim, and the
		// controls are back by then.
		Run("frames 55");
		Assert.Equal(0, Config.controls);
		Vector3 camera = Position("Main Camera") - Position("Player");
		Vector3 soleil = Position("Soleil") - Position("Player");
		// The forced teleport keeps the camera's and the sun's offsets from the player.
		Run("enter Player tpForce");
		Proche(new Vector3(-20f, 5f, 0f), Position("Player"));
		Proche(camera, Position("Main Camera") - Position("Player"));
		Proche(soleil, Position("Soleil") - Position("Player"));
	}

	[Fact]
	public void EvenementsAutomatiques(){
		// e1 repeats, so trigEvent1 is not marked done. After setEvent(3, false) makes e3
		// one-shot, its trigger is done after one launch.
		Run("enter Player trigEvent1");
		Assert.Equal(1, Main.iEvent);
		Assert.True(Composant<Animation>("pnjHd").isPlaying && Composant<Animation>("bulleParle").isPlaying);
		Assert.False(Composant<TriggerEvent>("trigEvent1").done);
		Composant<Event>("e3").setEvent(3, false);
		Run("enter Player trigEvent3");
		Assert.True(Composant<TriggerEvent>("trigEvent3").done);
		Main.iEvent = 0;
		// A done trigger does not launch, so iEvent stays 0.
		Run("enter Player trigEvent3");
		Assert.Equal(0, Main.iEvent);
		Composant<TriggerEvent>("trigEvent3").done = false;
		// With done cleared, Launch returns early because lance is already true and rep is false,
		// so done stays false.
		Run("enter Player trigEvent3");
		Assert.False(Composant<TriggerEvent>("trigEvent3").done);
	}

	[Fact]
	public void EvenementInteractif(){
		// iEvent is set to 5 first, so the 0 read after the launcher shows a change.
		Main.iEvent = 5;
		Run("enter Player trigEvent0");
		Assert.True(Objet("launcher0").activeSelf);
		Assert.True(Composant<SpriteRenderer>("halo-player-interact").enabled);
		Run("stay MouseCursor launcher0");
		Assert.Equal(0, Main.iEvent);
		Run("exit Player trigEvent0");
		Assert.False(Objet("launcher0").activeSelf);
		Assert.False(Composant<SpriteRenderer>("halo-player-interact").enabled);
	}

	[Fact]
	public void Effets(){
		List<float> hauteurs = new List<float>();
		// The height is sampled each frame for 60 frames from its start at y 2; after the first
		// height above 3, the next sample is lower, so the motion turned back.
		for(int i = 0; i < 60; i++){
			Run("frames 1");
			hauteurs.Add(Position("fxFlying").y);
		}
		Assert.All(hauteurs, y => Assert.InRange(y, 1.9f, 3.1f));
		int sommet = hauteurs.FindIndex(y => y > 3f);
		Assert.True(hauteurs[sommet + 1] < hauteurs[sommet]);
		Assert.True(Composant<SpriteRenderer>("fxColor").color.b > 0f);
		Assert.InRange(Composant<Animator>("fxAnimSpeed").speed, 0.5f, 1.5f);
		Assert.InRange(EtatAnime("fxRandomAnim"), 0, 2);
		Assert.InRange(Composant<SimpleLUT>("CameraParallax").Hue, 0.001f, 0.5f);
	}

	[Fact]
	public void Echelle(){
		Player player = Composant<Player>("Player");
		// The ladder is two points, sent as a Vector2 array; state 2 is then set directly.
		Objet("Player").SendMessage("echelle", new[]{new Vector2(0f, 0f), new Vector2(0f, 3f)});
		player.state = 2;
		Run("frames 1");
		Assert.Equal(-1, Config.controls);
		// During the climb the controls are off and the collider is disabled. Two frames later the
		// player is on the top point, in state 0, with the collider and gravity 2 back.
		Assert.False(player.collider.enabled);
		Run("frames 2");
		Proche(new Vector3(0f, 3f, 0f), Position("Player"));
		Assert.Equal(0, player.state);
		Assert.Equal(0, Config.controls);
		Assert.True(player.collider.enabled);
		Assert.Equal(2f, Composant<Rigidbody2D>("Player").gravityScale);
	}

	[Fact]
	public void DonneesRefusees(){
		// Executer does not catch, and Host.Appeler rethrows the script's own exception, so each
		// check sees the script's exception type. Music ids run from 0 to 3, so 4 is out of range.
		Assert.Throws<UnityException>(() => Run("call Main setGameState 2"));
		Assert.Throws<UnityException>(() => Run("call Player Teleport 1 2 3"));
		Assert.Throws<UnityException>(() => Objet("Player").SendMessage("echelle", new Vector2[3]));
		Assert.Throws<ArgumentOutOfRangeException>(() => Composant<SoundManager>("SoundManager").load(4));
		// The new object is in the scene but never started. A wrong array length or a colour value
		// of 256 is rejected, and getPosY stays 0.
		SunState etat = new GameObject("etat").AddComponent<SunState>();
		Assert.Throws<UnityException>(() => etat.setSunState(9, new float[2], new float[3], new float[3], 1f, 1f));
		Assert.Throws<UnityException>(() => etat.setSunState(9, new float[]{0f, 256f, 0f}, new float[3], new float[3], 1f, 1f));
		Assert.Equal(0f, etat.getPosY());
	}
}
