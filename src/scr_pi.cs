/*
 * Runs a million steps of the alternating series 4/(2i+1) once, logging the integer part each step
 * and then keeping ten times the fractional remainder.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_pi : MonoBehaviour {

	private float pi = 0;

	// Use this for initialization
	void Start () {
		for(int i = 0; i < 1000000; i++){
			pi += (4f / (1 + 2 * i)) * Mathf.Pow (-1f, i);
			Debug.Log (i + ": " + Mathf.Floor (pi));
			pi = pi - Mathf.Floor (pi);
			pi = pi * 10f;

		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
