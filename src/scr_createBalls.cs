/*
 * Spawns the balls through obj_master's scr_master, deferred by a brief Invoke after Start.
 */
using UnityEngine;

public class scr_createBalls : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("StartDelay", 0.01f);
	}
	
	
	void StartDelay () {
		// Find looks up by name, so an object named obj_master must exist in the scene.
		GameObject.Find("obj_master").GetComponent<scr_master>().SpawnBalls();
	}
}
