// The engine's part, read from standard input one command a line (the table in README.md):
// frames, input, trigger and collision messages, SendMessage and a look at an object.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Programme: the loop in Main reads the commands, Executer runs one line, and the other methods
/// find objects and print them.
/// </summary>
public static class Programme {
	static bool fini;

	public static void Main(){
		// Application.Quit raises quitting, and the flag then ends both the read loop and any
		// frames batch still running.
		Application.quitting += () => fini = true;
		SceneMain.Charger();
		string ligne;
		// Reading stops at end of input, where ReadLine gives null.
		while(!fini && (ligne = Console.ReadLine()) != null){
			try{
				Executer(ligne);
			}catch(Exception e){
				Console.WriteLine(e.GetType().Name+": "+e.Message);
			}
		}
	}
	public static void Executer(string ligne){
		// Runs of spaces are dropped, so a blank line gives no words; FirstOrDefault then gives
		// null, which case null ignores.
		string[] m = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch(m.FirstOrDefault()){
			case null: break;
			case "frames":
				// The batch stops early if a frame quits the application, so "frames 60" may run
				// fewer frames.
				for(int i = int.Parse(m[1]); i > 0 && !fini; i--){
					Host.Frame();
				}
				break;
			// The click lasts one frame, since Host.Frame clears it, while the mouse position
			// stays until the next click.
			case "click": Host.mouse = new Vector3(Nombre(m[1]), Nombre(m[2]), 0f); Host.click = true; break;
			case "key": Host.keys.Add(m[1]); break;
			case "scroll": Host.scroll = Nombre(m[1]); break;
			case "enter": Contact(m, "OnTriggerEnter2D"); break;
			case "stay": Contact(m, "OnTriggerStay2D"); break;
			case "exit": Contact(m, "OnTriggerExit2D"); break;
			case "hit":
				// Each object gets a Collision2D naming the other, so both sides react; an object
				// with no receiver is skipped.
				Objet(m[1]).SendMessage("OnCollisionEnter2D", new Collision2D(Objet(m[2])), SendMessageOptions.DontRequireReceiver);
				Objet(m[2]).SendMessage("OnCollisionEnter2D", new Collision2D(Objet(m[1])), SendMessageOptions.DontRequireReceiver);
				break;
			// This uses SendMessage's default RequireReceiver, so a name that matches nothing
			// prints a notice. "call Player Teleport 10 0" sends the float array {10, 0}.
			case "call": Objet(m[1]).SendMessage(m[2], Argument(m.Skip(3).ToArray())); break;
			// This takes the rest of the line, not m[1], so a name with a space such as Main
			// Camera works.
			case "show": Montrer(Objet(ligne.Substring(4).Trim())); break;
			default: Console.WriteLine("Commande inconnue : "+ligne); break;
		}
	}
	// Active or not, as the engine's own look-up.
	public static GameObject Objet(string nom){
		return Host.scene.FirstOrDefault(g => g.name == nom) ?? throw new ArgumentException("Pas d'objet "+nom);
	}
	public static string[] Enfants(GameObject go){
		return Host.scene.Where(g => g.transform.parent == go.transform).Select(g => g.name).ToArray();
	}
	/// <summary>
	/// Invariant culture, so 0.5 reads with a dot whatever the system locale.
	/// </summary>
	static float Nombre(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// No words gives null, so only a parameterless method matches. Several words give a float
	/// array. One word gives an int if it parses as one, otherwise a float: "3" gives 3, "0.5"
	/// gives 0.5f.
	/// </summary>
	static object Argument(string[] a){
		if(a.Length == 0){
			return null;
		}
		if(a.Length > 1){
			return a.Select(Nombre).ToArray();
		}
		return int.TryParse(a[0], out int i) ? (object)i : Nombre(a[0]);
	}
	/// <summary>
	/// Each side receives the other's Collider2D. An object without one passes null, and
	/// Host.Methode then matches only a parameterless handler.
	/// </summary>
	static void Contact(string[] m, string message){
		GameObject a = Objet(m[1]);
		GameObject b = Objet(m[2]);
		a.SendMessage(message, b.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
		b.SendMessage(message, a.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
	}
	static void Montrer(GameObject go){
		Console.WriteLine(go.name+" active="+go.activeSelf+" position="+go.transform.position+" scale="+go.transform.localScale
			+" children="+Texte(Enfants(go)));
		// Transform is left out because the first line already shows position, scale and children.
		foreach(Component c in go.GetComponents<Component>().Where(c => !(c is Transform))){
			// Public fields and properties are listed, except those declared on Component or
			// Object (gameObject, transform, name).
			var membres = c.GetType().GetFields().Select(f => f.Name+"="+Texte(f.GetValue(c)))
				.Concat(c.GetType().GetProperties().Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object))
				.Select(p => p.Name+"="+Texte(p.GetValue(c))));
			Console.WriteLine("  "+c.GetType().Name+": "+string.Join(" ", membres));
		}
	}
	static string Texte(object v){
		switch(v){
			case null: return "null";
			case UnityEngine.Object o: return o.name;
			case string s: return s;
			// string is matched before IEnumerable because a string is enumerable too and would
			// print as characters; arrays print as [a, b].
			case IEnumerable e: return "["+string.Join(", ", e.Cast<object>().Select(Texte))+"]";
			case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
			default: return v.ToString();
		}
	}
}
