/*
 * Draws a touch HUD: a 20-second countdown label and image buttons for race, brake, gear, camera
 * and pause, each styled by index from the assigned skin's custom styles. Button presses and
 * touches inside the forward area only print to the console; the timer is the only state changed
 * here.
 */
using UnityEngine;

public class GUIGraphicsControlls : MonoBehaviour {
	
	private string textTime;
	
	
	 private float levelTime=20;

	 public GUIStyle titleStyletime;
	 public GUISkin NewGUI;

	/// <summary>
	/// Same rect as the race button, in GUI coordinates.
	/// </summary>
	Rect btnForwardRect = new   Rect(Screen.width*0.89f, Screen.height*0.83f, Screen.width*0.09f,Screen.height*0.16f );

	
	void Start () {
		titleStyletime =  new GUIStyle();
		titleStyletime.fontSize =  Screen.width/32;
		titleStyletime.normal.textColor = Color.blue;
		titleStyletime.alignment = TextAnchor.UpperCenter;
		titleStyletime.fixedWidth=Screen.width;

	}
	void Update () {
	// The countdown keeps going below zero, and the label shows the truncated value.
	levelTime-=Time.deltaTime;


	}
	
	
	
	void OnGUI () {
		GUI.skin = NewGUI;
		

		GUILayout.Button(" Time: "+(int)(levelTime),titleStyletime);
		
		if( GUI.Button( new Rect(Screen.width*0.89f, Screen.height*0.83f, Screen.width*0.09f,Screen.height*0.16f),
		               string.Empty,NewGUI.customStyles[0]))
		{
			print("race :(");
		}
		if( GUI.Button( new Rect(Screen.width*0.76f, Screen.height*0.87f, Screen.width*0.09f,Screen.height*0.12f),
		               string.Empty,NewGUI.customStyles[1]))
		{
			print("Break :(");
		}
		
		if( GUI.Button( new Rect(Screen.width*0.89f, Screen.height*0.52f, Screen.width*0.09f,Screen.height*0.21f),
		               string.Empty,NewGUI.customStyles[2]))
		{
			print("Tooglegear :(");
		}
		
		// This shares its rect with the button above, so it is drawn over it.
		if( GUI.Button( new Rect(Screen.width*0.89f, Screen.height*0.52f, Screen.width*0.09f,Screen.height*0.21f),
		               string.Empty,NewGUI.customStyles[3]))
		{
			print("GEARR:(");
			
			
		}
		
		
		if( GUI.Button( new Rect(Screen.width*0.02f, Screen.height*0.02f, Screen.width*0.06f,Screen.height*0.08f),
		               string.Empty,NewGUI.customStyles[4]))
		{
			print("Cam  :(");
		}
		if( GUI.Button( new Rect(Screen.width*0.92f, Screen.height*0.02f, Screen.width*0.06f,Screen.height*0.08f),
		               string.Empty,NewGUI.customStyles[5]))
		{
			print("pause :(");
		}

		// input logic


		foreach (Touch t in Input.touches)
		{
			
			Vector2 pos = t.position;
			// Touch y is measured from the bottom and GUI rects from the top, so y is flipped
			// before the test.
			pos.y = Screen.height - pos.y;
			
			if (btnForwardRect.Contains (pos)) {
				print("you touch me ");
				
			
			}
		}
	}



}
