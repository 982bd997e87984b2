// Stand-in for the Unity engine's player loop: what the host program (the example, the tests)
// calls to load a scene, set one frame's input and run a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Host {
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static float time;
		// One frame's input, cleared after the frame.
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static bool click;
		public static Vector3 mouse;
		public static float scroll;
		internal static string sceneDemandee;
		static readonly List<(IEnumerator routine, float reveil)> routines = new List<(IEnumerator, float)>();

		public static void Load(string name){
			foreach(GameObject go in scene.ToList()){
				Object.Destroy(go);
			}
			routines.Clear();
			sceneDemandee = null;
			scenes[name]();
		}
		// Awake once for each new behaviour of an active object, then Start, FixedUpdate and
		// Update, then the coroutines that are due.
		public static void Frame(){
			if(sceneDemandee != null){
				Load(sceneDemandee);
			}
			List<MonoBehaviour> nouveaux;
			while((nouveaux = Actifs(b => !b.eveille)).Count > 0){
				Envoyer(nouveaux, "Awake", b => b.eveille = true);
			}
			Envoyer(Actifs(b => b.enabled && !b.demarre), "Start", b => b.demarre = true);
			Envoyer(Actifs(b => b.enabled && b.demarre), "FixedUpdate", null);
			Envoyer(Actifs(b => b.enabled && b.demarre), "Update", null);
			time += Time.deltaTime;
			foreach(var r in routines.Where(r => r.reveil <= time).ToList()){
				routines.Remove(r);
				Avancer(r.routine);
			}
			keys.Clear();
			click = false;
			scroll = 0f;
		}
		static List<MonoBehaviour> Actifs(Func<MonoBehaviour, bool> choix){
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(choix).ToList();
		}
		static void Envoyer(List<MonoBehaviour> behaviours, string message, Action<MonoBehaviour> avant){
			foreach(MonoBehaviour b in behaviours.Where(b => b.gameObject.activeInHierarchy)){
				avant?.Invoke(b);
				MethodInfo m = Methode(b, message, null);
				if(m != null){
					Journaliser(() => Appeler(b, m, null));
				}
			}
		}
		internal static void Avancer(IEnumerator routine){
			Journaliser(() => {
				if(routine.MoveNext()){
					routines.Add((routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0f)));
				}
			});
		}
		// An exception from a script is printed and the frame goes on, as the engine logs it.
		static void Journaliser(Action action){
			try{
				action();
			}catch(Exception e){
				Console.WriteLine(e.GetType().Name+": "+e.Message);
			}
		}
		internal static MethodInfo Methode(MonoBehaviour b, string nom, object valeur){
			return b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == nom
				&& (m.GetParameters().Length == 0 || m.GetParameters().Length == 1 && valeur != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(valeur)));
		}
		internal static void Appeler(MonoBehaviour b, MethodInfo m, object valeur){
			try{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[]{valeur});
			}catch(TargetInvocationException e){
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
