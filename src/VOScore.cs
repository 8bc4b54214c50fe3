/*
 * Plain holder of an integer score and a float time.
 */
using UnityEngine;

public class VOScore {

	public int Score;
	public float Time;
	
	public VOScore() {
		
	}
}
