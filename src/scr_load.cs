/*
 * Copies the saved ball choice, last and best points and times, and music and sound settings from
 * PlayerPrefs into the scr_gameController on this object.
 */
using UnityEngine;

public class scr_load : MonoBehaviour {

	
	private int music;
	private int fx;


	
	public void LoadAllInformation () {
		GetComponent<scr_gameController>().choosedBall = PlayerPrefs.GetInt("BALLCH");
	
	
		GetComponent<scr_gameController>().points = PlayerPrefs.GetFloat("LASTPOINTS");
		GetComponent<scr_gameController>().timer = PlayerPrefs.GetFloat("LSTTIME");
		GetComponent<scr_gameController>().recordPoints = PlayerPrefs.GetFloat("RECORDPOINTS");
		GetComponent<scr_gameController>().recordTimeS = PlayerPrefs.GetFloat("RECORDTIME");
		
		music = PlayerPrefs.GetInt("MUSIC");
		fx = PlayerPrefs.GetInt("FX");
		
		// A stored 0 means on, so a missing key, which PlayerPrefs reads as 0, leaves music and
		// sound enabled on a first run.
		if(music == 0){
			GetComponent<scr_gameController>().music = true;
		}else{
			GetComponent<scr_gameController>().music = false;
		}
		
		if(fx == 0){
			GetComponent<scr_gameController>().fx = true;
		}else{
			GetComponent<scr_gameController>().fx = false;
		}
		
	}
}
