using UnityEngine;

public class audicam : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// oen off sound
		if(PlayerPrefs.GetInt("MusicONOFF")==0)
		{
			audio.Pause();

		}
		if(PlayerPrefs.GetInt("MusicONOFF")==1)
		{
			audio.Play();
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
