// Stand-in for the rest of the Unity engine that the scripts call: maths and colours, time,
// input, random numbers, the components (animation, audio, sprites, cameras, 2D colliders and
// bodies), resources, scenes and the application. Nothing is drawn or heard.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta){
			float dx = target.x - current.x;
			float dy = target.y - current.y;
			float d = (float)Math.Sqrt(dx * dx + dy * dy);
			if(d <= maxDistanceDelta || d == 0f){
				return target;
			}
			return new Vector2(current.x + dx / d * maxDistanceDelta, current.y + dy / d * maxDistanceDelta);
		}
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b) : this(r, g, b, 1f){
		}
		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Color32 {
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Random {
		static readonly System.Random tirage = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so maxInclusive is never returned; Unity's float Range can
		/// return it.
		/// </summary>
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)tirage.NextDouble() * (maxInclusive - minInclusive);
		public static int Range(int minInclusive, int maxExclusive) => tirage.Next(minInclusive, maxExclusive);
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 seconds, where Unity measures each frame.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public enum KeyCode { G }

	public static class Input {
		public static Vector3 mousePosition => Host.mouse;

		public static bool GetMouseButtonDown(int button) => button == 0 && Host.click;
		public static bool GetKey(string name) => Host.keys.Contains(name);
		public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key.ToString().ToLowerInvariant());
		public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? Host.scroll : 0f;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class UnityException : Exception {
		public UnityException(string message) : base(message){
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public class Animator : Behaviour {
		public float speed = 1f;
		public readonly System.Collections.Generic.Dictionary<string, int> parameters = new System.Collections.Generic.Dictionary<string, int>();

		public void SetInteger(string name, int value){
			parameters[name] = value;
		}
		public int GetInteger(string name) => parameters.TryGetValue(name, out int value) ? value : 0;
	}

	public class Animation : Behaviour {
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true forever. In Unity it turns false when the clip ends, and Play
		/// returns a bool.
		/// </summary>
		public void Play(){
			isPlaying = true;
		}
	}

	public class AudioClip : Object {
	}

	// Plays nothing: it keeps what it was asked to play.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public AudioClip oneShot { get; private set; }

		/// <summary>
		/// isPlaying turns false only through Stop; in Unity a clip that does not loop stops
		/// playing at its end.
		/// </summary>
		public void Play(){
			isPlaying = true;
		}
		public void PlayOneShot(AudioClip clip, float volumeScale){
			oneShot = clip;
			isPlaying = true;
		}
		public void Stop(){
			isPlaying = false;
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Behaviour {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	// The stand-in's screen point is the world point.
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public static Camera main => Host.scene.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public class Collider2D : Behaviour {
	}

	public class PolygonCollider2D : Collider2D {
	}

	public class Rigidbody2D : Component {
		public float gravityScale = 1f;
	}

	public class Collision2D {
		public GameObject gameObject { get; }

		public Collision2D(GameObject other){
			gameObject = other;
		}
	}

	// Reads the Resources folder beside the program: a .prefab file gives a GameObject, another
	// file an AudioClip, no file null.
	public static class Resources {
		public static Object Load(string path){
			string nom = Path.GetFileName(path);
			string dossier = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string fichier = Directory.Exists(dossier) ? Directory.GetFiles(dossier).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == nom) : null;
			if(fichier == null){
				return null;
			}
			return Path.GetExtension(fichier) == ".prefab" ? new GameObject(nom, false) : new AudioClip{name = nom};
		}
	}

	public static class Application {
		public static event Action quitting;

		/// <summary>
		/// Only raises quitting and never ends the process, unlike Unity's player, which then
		/// exits.
		/// </summary>
		public static void Quit(){
			quitting?.Invoke();
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The scene is loaded at the start of the next frame.
		public static void LoadScene(string sceneName){
			Host.sceneDemandee = sceneName;
		}
	}
}

// Only imported by the scripts.
namespace UnityEngine.EventSystems {
	public class EventSystem {
	}
}

namespace UnityEngine.UI {
	public class Graphic {
	}
}
