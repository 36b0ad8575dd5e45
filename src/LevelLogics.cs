using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component has no effect.
/// </summary>
public class LevelLogics : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

	}
	void Update(){
		}
	

}
