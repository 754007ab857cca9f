/*
 * Writes this object's scr_gameController state to PlayerPrefs under the keys scr_load reads, so
 * both scripts must keep keys and encodings matched.
 */
using UnityEngine;

public class scr_save : MonoBehaviour {

	
	private int music;
	private int fx;

	
	public void SaveAllInformation(){
		
		// Enabled is stored as 0 and disabled as 1, the encoding scr_load decodes.
		if(GetComponent<scr_gameController>().music == true){
			music = 0;
		}else{
			music = 1;
		}
		
		if(GetComponent<scr_gameController>().fx == true){
			fx = 0;
		}else{
			fx =  1;
		}
		

	
		PlayerPrefs.SetInt("BALLCH", GetComponent<scr_gameController>().choosedBall);
		PlayerPrefs.SetFloat("LASTPOINTS", GetComponent<scr_gameController>().points);
		PlayerPrefs.SetFloat("LSTTIME", GetComponent<scr_gameController>().timer);
		PlayerPrefs.SetFloat("RECORDPOINTS", GetComponent<scr_gameController>().recordPoints);
		PlayerPrefs.SetFloat("RECORDTIME", GetComponent<scr_gameController>().recordTimeS);
		
		PlayerPrefs.SetInt("MUSIC", music);
		PlayerPrefs.SetInt("FX", fx);


		

	}
}
