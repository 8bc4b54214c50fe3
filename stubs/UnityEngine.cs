// Stand-in for the Unity engine (not rebuilt here): only Debug.Log, which writes the message on a line of standard output.
using System;

namespace UnityEngine {
	public class Debug {
		
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}
