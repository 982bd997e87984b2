// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour over a plain list of scene objects. No physics, no rendering.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Copies only the name with "(Clone)", the local position and the scale, and no
		/// components. Unity copies every component, and it also accepts objects that are not
		/// GameObjects, which this cast rejects.
		/// </summary>
		public static Object Instantiate(Object original){
			GameObject modele = (GameObject)original;
			GameObject copie = new GameObject(modele.name+"(Clone)");
			copie.transform.localPosition = modele.transform.localPosition;
			copie.transform.localScale = modele.transform.localScale;
			return copie;
		}
		/// <summary>
		/// Removes the object and its children at once; Unity delays destruction to the end of the
		/// frame.
		/// </summary>
		public static void Destroy(Object obj){
			(obj as GameObject)?.Detruire();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) : this(name, true){
		}
		// A prefab loaded by Resources is an asset, outside the scene until it is instantiated.
		internal GameObject(string name, bool inScene){
			this.name = name;
			transform = AddComponent<Transform>();
			if(inScene){
				Host.scene.Add(this);
			}
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value){
			activeSelf = value;
		}
		internal void Detruire(){
			foreach(GameObject enfant in Host.scene.Where(g => g.transform.parent == transform).ToList()){
				enfant.Detruire();
			}
			Host.scene.Remove(this);
			activeSelf = false;
		}
		public static GameObject Find(string name){
			return Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		/// <summary>
		/// Awake waits for the next Host.Frame, while Unity calls it inside AddComponent on an
		/// active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new(){
			T c = new T{gameObject = this};
			components.Add(c);
			return c;
		}
		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}
		public T[] GetComponents<T>(){
			return components.OfType<T>().ToArray();
		}
		// Calls methodName, public or private, on each MonoBehaviour of this object.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			bool recu = false;
			foreach(MonoBehaviour b in GetComponents<MonoBehaviour>()){
				MethodInfo m = Host.Methode(b, methodName, value);
				if(m != null){
					recu = true;
					Host.Appeler(b, m, value);
				}
			}
			if(!recu && options == SendMessageOptions.RequireReceiver){
				MonoBehaviour.print("SendMessage "+methodName+" has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}
	}

	// Positions are kept relative to the parent, so children move with it; no rotation.
	public class Transform : Component {
		Transform parentT;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position {
			get => parentT == null ? localPosition : parentT.position + localPosition;
			set => localPosition = parentT == null ? value : value - parentT.position;
		}
		public Transform parent {
			get => parentT;
			set {
				Vector3 p = position;
				parentT = value;
				position = p;
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool eveille;
		internal bool demarre;

		public static void print(object message){
			System.Console.WriteLine(message);
		}
		public void StartCoroutine(IEnumerator routine){
			Host.Avancer(routine);
		}
	}
}
