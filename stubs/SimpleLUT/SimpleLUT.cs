// Stand-in for the SimpleLUT camera colour-grading effect, a renderer: it holds its Hue and draws
// nothing.
using UnityEngine;

namespace DigitalRuby.SimpleLUT {
	public class SimpleLUT : MonoBehaviour {
		public float Hue;
	}
}
