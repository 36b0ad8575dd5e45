using UnityEngine;

public class CollisionsCript : MonoBehaviour {
public bool checkcollision;
// check player is off the tracking

// Use this for initialization
	void Start () {
// when player start level it set  int value =0

		PlayerPrefs.SetInt("vaue",0);
	
	}
	 public void OnCollisionEnter(Collision col){


 // Sets vaue to 1, which CarMovementScript reads as leaving the track.
 if (col.collider.tag.Equals ("Ground")==true) {
			// add puleckr varibal when player off the track
			PlayerPrefs.SetInt("vaue",1);
		}
	}
}
