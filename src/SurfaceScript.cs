/*
 * Gives this object its own copy of one of two Resources surface materials, picked by the parent
 * MarkerScript's materialType, with alpha set from its surfaceOpacity.
 */
using UnityEngine;

public class SurfaceScript : MonoBehaviour {
	void Start () {
		Material material;
		if(transform.parent.GetComponent<MarkerScript>().objectScript.materialType==0){
			material=(Material)Instantiate(Resources.Load("surfaceMaterial", typeof(Material)));
		}
		else{
			material=(Material)Instantiate(Resources.Load("surfaceAlphaMaterial", typeof(Material)));
		}
		Color color=material.color;
		color.a=transform.parent.GetComponent<MarkerScript>().objectScript.surfaceOpacity;
		material.color=color;
		gameObject.renderer.sharedMaterial=material;
	}
}
