/*
 * Drives a wheel-collider car from touch areas and the space key, counts down a level timer, and
 * draws the driving, pause, fail and complete panels with immediate-mode GUI. Update turns the
 * state left by touches into motor and brake torque, while OnGUI and OnCollisionEnter switch the
 * flags that pick which panel is drawn. PlayerPrefs is shared with other scripts: the "vaue" key,
 * set to 1 by CollisionsCript when touching Ground, forces a fail, and the "admob" key mirrors
 * showAd every frame. FixedUpdate adds an anti-roll force across the rear axle.
 */
using UnityEngine;
using com.microeyes.admob;
public class CarMovementScript : MonoBehaviour {
	public float MotorForce;
	public Texture2D failbackgrnd;
	public Texture2D Completebackgrnd;
	public Texture2D pausedbackground;
	public WheelCollider WheelColFR;
	public WheelCollider WheelColFL;
	public WheelCollider WheelColRR;
	public WheelCollider WheelColRL;
	public float SteerForce;
	public float AntiRoll;
	/// <summary>
	/// Brake torque for all four wheels: 30 from space or the brake area, 50 while a result panel
	/// is shown, 0 when space is released or the forward area is touched.
	/// </summary>
	private float brakevalue;
	/// <summary>
	/// Rear-wheel torque: +20 or -20 from the forward area depending on gear, 0 on a brake touch or
	/// when there are no touches.
	/// </summary>
	private float motorTorque;
	 private float EngineRPM;
	private string textTime;
	 private float levelTime=180;
	 /// <summary>
	 /// Divisor for engine pitch, pitch = |rpm / 300| + 1, so 150 rpm gives 1.5.
	 /// </summary>
	 private float MaxEngineRPM=300;
	 public GUIStyle titleStyletime;
	 public GUISkin NewGUI;
	 /// <summary>
	 /// Start sets forward on and reverse off, and the gear button swaps both, so one of the two is
	 /// true at a time.
	 /// </summary>
	 private bool toggleFwdGear;
	 private bool toggleRevGear;
	 private bool failedLevel;
	 private bool completeLevel;
	 private bool showControls;
	 private bool gamePaused;
	 public AudioClip EngineSound;
	 private bool showAd;


	/// <summary>
	/// Touch areas in GUI coordinates with the origin at the top left, sized from the screen when
	/// the component is created.
	/// </summary>
	Rect btnForwardRect = new Rect(Screen.width * 0.89f, Screen.height * 0.83f, Screen.width * 0.09f, Screen.height * 0.16f);
	Rect brakeBtnRect = new Rect(Screen.width * 0.76f, Screen.height * 0.87f, Screen.width * 0.09f, Screen.height * 0.12f);


	void Start () {

		// level start 
		PlayerPrefs.SetInt("admob",3);
		showAd=false;
		// PlayerPrefs keeps values between runs, so the fail flag from an earlier attempt is
		// cleared here.
		PlayerPrefs.SetInt("vaue",0);
		Time.timeScale=1;
		// 0 pauses and 1 plays the engine audio; any other value leaves it as it is.
		if(PlayerPrefs.GetInt("SoundONOFF")==0)
		{
			audio.Pause();
			print("sound off");
		}
		if(PlayerPrefs.GetInt("SoundONOFF")==1)
		{
			audio.Play();
			print("sound ONN");
		}

		// Moves the centre of mass to local y = -1 so the body is harder to tip over.
		Vector3 centerOfMass = rigidbody.centerOfMass;
		centerOfMass.y = -1;
		rigidbody.centerOfMass= centerOfMass;
		toggleFwdGear=true;
		toggleRevGear=false;
		failedLevel=false;
		showControls=true;
		completeLevel=false;
		gamePaused=false;
		titleStyletime =  new GUIStyle();
		// A 1280-pixel-wide screen gives a 40-point timer font.
		titleStyletime.fontSize =  Screen.width/32;
		titleStyletime.normal.textColor = Color.green;
		titleStyletime.alignment = TextAnchor.UpperCenter;
		titleStyletime.fixedWidth=Screen.width;
		showAd=false;
	}
	void Update () {
		// Written every frame, so the admob key is 1 only while a result panel or a collision has
		// requested an ad.
		if(showAd){

			PlayerPrefs.SetInt("admob",1);
		}
		else{
			PlayerPrefs.SetInt("admob",0);

		}
		if(PlayerPrefs.GetInt("vaue")==1){
			
			failedLevel=true;
			showControls=false;

		}

		levelTime-=Time.deltaTime;
		// motorTorque comes from the touch handling further down, so the torque lags input by one frame.
		WheelColRR.motorTorque =motorTorque;
		WheelColRL.motorTorque =motorTorque;
	    // A brake touch also sets 30, which stays until space is released or the forward area is
	    // touched.
	    if(Input.GetKey ("space")){
			
			    brakevalue=30;


		}
		else if(Input.GetKeyUp ("space"))
		{
			
				brakevalue=0;
		}
		// Brakes are set to 0 explicitly in the else branch so a previous value does not stay on
		// the wheels.
		if(brakevalue>0){
			WheelColRL.brakeTorque =brakevalue;
			WheelColRR.brakeTorque =brakevalue;
			WheelColFL.brakeTorque =brakevalue;
			WheelColFR.brakeTorque =brakevalue;
		}
		else
		{
				WheelColRL.brakeTorque =0;
				WheelColRR.brakeTorque =0;
				WheelColFL.brakeTorque =0;
				WheelColFR.brakeTorque =0;

		}
		// Drag grows with speed: at 10 m/s it is 0.5.
		rigidbody.drag  =(rigidbody.velocity.magnitude)/20;
		// Pitch follows the average front-wheel rpm; 300 rpm gives pitch 2.
		EngineRPM =(WheelColFL.rpm+ WheelColFR.rpm)/2;
		audio.pitch = Mathf.Abs(EngineRPM/MaxEngineRPM) + 1;

		// Touch y is measured from the bottom and GUI rects from the top, so y is flipped before
		// each test. With several touches the last one processed decides the torque; with none the
		// motor torque drops to 0.
		if(Input.touchCount>0){
			
			foreach(Touch touch in Input.touches)
			{
				Vector2 inputPoint = touch.position;
				inputPoint.y = Screen.height-inputPoint.y;
				
				if(btnForwardRect.Contains(inputPoint))
				{
					brakevalue=0;
					if(toggleFwdGear)
					motorTorque=20;
					if(toggleRevGear)
					motorTorque=-20;
				}
				if(brakeBtnRect.Contains(inputPoint))
				{
					motorTorque=0;
					brakevalue=30;

				}
			}
		}
		else{
			motorTorque=0;

		}


	}
	// when the player colide with finish then start complete level
	//if parked in water he will fail
	public void OnCollisionEnter(Collision col){
		// Ignored once the level is complete; a Finish hit completes the level, a Water hit fails
		// it, and both hide the controls and request an ad.
		if(!completeLevel){
			if (col.collider.tag.Equals ("Finish")) {
				showControls=false;
				failedLevel=false;
				completeLevel=true;
				showAd=true;
		}
		if (col.collider.tag.Equals ("Water")) {
			showControls=false;
			failedLevel=true;
			completeLevel=false;
			showAd=true;
		}
		}
	}
	 /// <summary>
	 /// Each panel is tested separately, so more than one can be drawn in a frame and the order
	 /// here is the drawing order.
	 /// </summary>
	 void OnGUI(){
		GUI.skin = NewGUI;
		
		
		if(showControls){
			
			
			GUILayout.Button(" Time: "+(int)(levelTime),titleStyletime);//displsy timer
			// The cast truncates toward zero, so this fires for any time below 1 s, e.g. 0.6
			// becomes 0; it is only checked while the controls are shown.
			if((int)levelTime == 0)
			{
				showControls=false;
				failedLevel=true;
				
				
			}
			if( GUI.Button( new Rect(Screen.width*0.86f,Screen.height*0.78f,Screen.width*0.14f,Screen.height*0.18f),
			               string.Empty,NewGUI.customStyles[0]))//race button
			{
				print("race :(");
			}
			if( GUI.Button( new Rect(Screen.width*0.74f,Screen.height*0.84f,Screen.width*0.12f,Screen.height*0.12f),
			               string.Empty,NewGUI.customStyles[1]))//Break button
			{
				print("Break :(");
			}
			
			// Only the button for the current gear is drawn, both at the same spot, and pressing
			// it swaps the two flags.
			if(toggleFwdGear==true)
			if( GUI.Button( new Rect(Screen.width*0.87f,Screen.height*0.38f,Screen.width*0.11f,Screen.height*0.28f),
			               string.Empty,NewGUI.customStyles[2]))//forworde to revero change button
			{
				print("Tooglegear :(");
				toggleFwdGear=false;
				toggleRevGear=true;
				
			}
			if(toggleRevGear==true)
			if( GUI.Button( new Rect(Screen.width*0.87f,Screen.height*0.38f,Screen.width*0.11f,Screen.height*0.28f),
			               string.Empty,NewGUI.customStyles[3]))//revero to forwrd change button
			{
				toggleFwdGear=true;
				print("GEARR:(");
				
				
				toggleRevGear=false;
				
			}
			
			
			if( GUI.Button( new Rect(Screen.width*0.90f,Screen.height*0.02f,Screen.width*0.08f,Screen.height*0.08f),
			               string.Empty,NewGUI.customStyles[5]))// puse buttom
			{
				// With timeScale 0, Time.deltaTime is 0, so physics and the countdown stop until
				// Play sets it back to 1.
				Time.timeScale=0;
				showControls=false;
				gamePaused=true;
				
			}
			
			
		}

		// While failed, every frame requests an ad and sets braking to 50 so the car stops behind
		// the panel.
		if(failedLevel)//in off level with fail
		{
			showAd=true;
			brakevalue=50;
			
			GUI.DrawTexture(new Rect(Screen.width*0.22f,Screen.height*0.22f,Screen.width*0.56f,Screen.height*0.46f),failbackgrnd);
			
			
			if( GUI.Button( new Rect(Screen.width*0.54f,Screen.height*0.58f,Screen.width*0.14f,Screen.height*0.16f),
			               string.Empty,NewGUI.customStyles[7]))// retry buttom
			{

				print(Application.loadedLevel);
				showAd=false;
				// Reloading the scene runs Start again, which resets the flags, the timer and
				// timeScale.
				Application.LoadLevel(Application.loadedLevel);

			}
			if( GUI.Button( new Rect(Screen.width*0.34f,Screen.height*0.58f,Screen.width*0.14f,Screen.height*0.16f),
			               string.Empty,NewGUI.customStyles[8]))// mein Men buttom
			{
				print("Mainmenu :(");
				showAd=false;
				Application.LoadLevel(0);
				
			}
			
			
		}
		
		if(completeLevel==true){

			// if the player competed level

			brakevalue=50;
			GUI.DrawTexture(new Rect(Screen.width*0.22f,Screen.height*0.22f,Screen.width*0.56f,Screen.height*0.46f),Completebackgrnd);
			showAd=true;
			if( GUI.Button( new Rect(Screen.width*0.27f,Screen.height*0.58f,Screen.width*0.14f,Screen.height*0.16f),
			               string.Empty,NewGUI.customStyles[8]))// mein men btn
			{
				print("Mainmenu :(");
				showAd=false;
				Application.LoadLevel(0);
				
			}
			if( GUI.Button( new Rect(Screen.width*0.44f,Screen.height*0.58f,Screen.width*0.14f,Screen.height*0.16f),
			               string.Empty,NewGUI.customStyles[7]))// retry buttn
			{
				showAd=false;

				if(Application.loadedLevel == 16)// last level will go back to lvel one
					Application.LoadLevel(0);
				else
					Application.LoadLevel(Application.loadedLevel);
				
				
			}
			if( GUI.Button( new Rect(Screen.width*0.61f,Screen.height*0.58f,Screen.width*0.14f,Screen.height*0.16f),
			               string.Empty,NewGUI.customStyles[10]))// next btn
			{

				showAd=false;
				// Loads the next scene index in the build; the last level, scene 16, goes back to scene 0.
				if(Application.loadedLevel == 16)
					Application.LoadLevel(0);
				else
					Application.LoadLevel(Application.loadedLevel+1);
			}
			// Written every frame while this panel is up, under the current scene's name.
			PlayerPrefs.SetString(Application.loadedLevelName,"123");
		}
		// Runns when player pressd  the pause buttn
		if(gamePaused){
			GUI.DrawTexture(new Rect(Screen.width*0.22f,Screen.height*0.22f,Screen.width*0.56f,Screen.height*0.46f),pausedbackground);
			
			if( GUI.Button( new Rect(Screen.width*0.27f,Screen.height*0.58f,Screen.width*0.14f,Screen.height*0.16f),
			               string.Empty,NewGUI.customStyles[8]))// mein menu
			{
				print("Mainmenu :(");
				gamePaused=false;
				Application.LoadLevel(0);
				
			}
			if( GUI.Button( new Rect(Screen.width*0.44f,Screen.height*0.58f,Screen.width*0.14f,Screen.height*0.16f),
			               string.Empty,NewGUI.customStyles[7]))// retry
			{
				gamePaused=false;
				// Start in the reloaded scene sets timeScale back to 1, undoing the pause.
				Application.LoadLevel(Application.loadedLevel);
				
				
			}
			if( GUI.Button( new Rect(Screen.width*0.61f,Screen.height*0.58f,Screen.width*0.14f,Screen.height*0.16f),
			               string.Empty,NewGUI.customStyles[11]))// play buttonen pressd
			{
				gamePaused=false;
				showControls=true;
				Time.timeScale=1;
			}
			
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// lastLength is 0 at full compression and 1 at full extension, and a wheel off the ground
	/// counts as 1 and gets no force. Example: left 0.3, right 0.7, AntiRoll 5000 gives RLFORCE
	/// -2000, so the compressed left side is pushed up by 2000 and the extended right side pulled
	/// down by 2000.
	/// </summary>
	public void FixedUpdate(){
		WheelHit hit;
		float lastLength1 = 1;
		float lastLength2 = 1;
		bool grounded1 = WheelColRL.GetGroundHit(out hit);
		if (grounded1){
			Vector3 localPos = WheelColRL.transform.InverseTransformPoint(hit.point);
			lastLength1 = (-localPos.y - WheelColRL.radius) / WheelColRL.suspensionDistance;
		}
		bool grounded2 = WheelColRR.GetGroundHit(out hit);
		if (grounded2){
			Vector3 localPos = WheelColRR.transform.InverseTransformPoint(hit.point);
			lastLength2 = (-localPos.y - WheelColRR.radius) / WheelColRR.suspensionDistance;
		}
		float RLFORCE = (lastLength1 - lastLength2) * AntiRoll;
		
		if (grounded1) 
			rigidbody.AddForceAtPosition (WheelColRL.transform.up * -RLFORCE, WheelColRL.transform.position);
		if (grounded2) 
			rigidbody.AddForceAtPosition (WheelColRR.transform.up * RLFORCE, WheelColRR.transform.position);
	}
	
}
