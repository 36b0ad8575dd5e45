// The start: does the engine's part for the game's scripts on the stand-in engine. It builds each
// scene in plain code (there are no scene files) and runs frames from commands on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Player {
	const string usage = "commands: tap X Y | hold X Y | release | key NAME | keyup NAME | hit TAG | wait SECONDS | show | quit";
	/// <summary>
	/// held is the point pressed from hold until release and is sent as a touch on every frame of a
	/// wait; click is a one-off GUI click that the next frame uses and then clears.
	/// </summary>
	static Vector2? held, click;

	public static void Main(string[] args){
		Register();
		// The first argument picks the start scene and defaults to 0, the menu; a non-numeric
		// argument makes int.Parse throw before any scene loads.
		Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		// Input ends when Application.Quit sets Engine.quit, when input runs out, or on a line
		// that reads quit after trimming.
		while(!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	public static void Register(){
		Screen.width = 800;
		Screen.height = 480;
		Engine.scenes[0] = new KeyValuePair<string, Action>("menu", Menu);
		Engine.scenes[1] = new KeyValuePair<string, Action>("controls", Controls);
		// Levels take the indices after the two menus: level1 is scene 2 and level15 is scene 16,
		// so level n is always index n + 1.
		for(int n = 1; n <= 15; n++)
			Engine.scenes[n + 1] = new KeyValuePair<string, Action>("level" + n, Level);
	}

	public static void Run(string line){
		// A blank line splits into no words, so word[0] throws IndexOutOfRangeException and the
		// usage line is printed.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch(word[0]){
			case "tap": click = Point(word); Frame(click); break;
			// hold runs no frame; the next wait carries the click in its first frame only, because
			// Frame clears it.
			case "hold": held = click = Point(word); break;
			case "release": held = null; break;
			case "key": Input.SetKey(word[1], true); break;
			case "keyup": Input.SetKey(word[1], false); break;
			// The collision always targets the object named car, so on a scene without one First
			// throws InvalidOperationException and the usage line is printed.
			case "hit": Engine.Collide(Engine.objects.First(o => o.name == "car"), word[1]); break;
			case "wait":
				// Seconds become whole frames of Engine.step, at least one: wait 0 runs 1 frame,
				// wait 0.04 runs 2 and wait 10.5 runs 525.
				for(int frames = Math.Max(1, (int)Math.Round(float.Parse(word[1]) / Engine.step)); frames > 0; frames--)
					Frame(held);
				break;
			case "show": Show(); break;
			default: Console.WriteLine(usage); break;
			}
		}
		catch(Exception e) when(e is IndexOutOfRangeException || e is FormatException || e is InvalidOperationException){
			Console.WriteLine(usage);
		}
	}

	static Vector2 Point(string[] word){ return new Vector2(float.Parse(word[1]), float.Parse(word[2])); }

	// Touches have their origin at the bottom left, GUI clicks at the top left.
	static void Frame(Vector2? touch){
		// With a height of 480, a press at 748 436 becomes the touch 748 44.
		Input.touches = touch == null ? new Touch[0] : new[] { new Touch { position = new Vector2(touch.Value.x, Screen.height - touch.Value.y) } };
		// The click is handed to GUI and cleared here, so a wait of many frames clicks only once.
		GUI.click = click;
		click = null;
		Engine.Frame();
	}

	/// <summary>
	/// Prints the GUI calls of the last frame only, since Engine.Frame clears GUI.drawn each frame,
	/// then the audio, surface material and car state of each object.
	/// </summary>
	static void Show(){
		Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName);
		foreach(string drawn in GUI.drawn)
			Console.WriteLine("  " + drawn);
		foreach(GameObject o in Engine.objects){
			AudioSource audio = o.GetComponent<AudioSource>();
			if(audio != null)
				Console.WriteLine("audio " + o.name + (audio.isPlaying ? " playing" : " paused"));
			Material surface = o.renderer != null ? o.renderer.sharedMaterial : null;
			if(surface != null)
				Console.WriteLine("surface " + surface.name + " alpha " + surface.color.a);
			CarMovementScript car = o.GetComponent<CarMovementScript>();
			if(car != null)
				Console.WriteLine("car: rear motor torque " + car.WheelColRR.motorTorque + ", brake torque " + car.WheelColRR.brakeTorque + ", engine pitch " + car.audio.pitch);
		}
	}

	static void Menu(){
		GameObject menu = new GameObject("menu");
		menu.AddComponent<AudioSource>();
		mainMenu script = menu.AddComponent<mainMenu>();
		script.Background = Placeholder("Background");
		script.Backgroundlevel = Placeholder("Backgroundlevel");
		script.exitBackground = Placeholder("exitBackground");
		// The count is how many custom styles the skin gets; each is named after the skin and its
		// index, such as levelMenu[15], so the drawn GUI lines show which style was used.
		script.MainMenuGUI = Skin("MainMenuGUI", 10);
		script.levelMenu = Skin("levelMenu", 17);
		GameObject ads = new GameObject("ads");
		ads.AddComponent<AdsLoad>();
		ads.AddComponent<showAds>();
	}

	static void Controls(){
		new GameObject("controls").AddComponent<GUIGraphicsControlls>().NewGUI = Skin("NewGUI", 6);
	}

	static void Level(){
		GameObject camera = new GameObject("camera");
		camera.AddComponent<AudioSource>();
		camera.AddComponent<audicam>();
		GameObject car = new GameObject("car");
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		CarMovementScript movement = car.AddComponent<CarMovementScript>();
		// Right wheels sit at x 1 and left wheels at x -1 relative to the car.
		movement.WheelColFR = Wheel(car, "WheelFR", 1);
		movement.WheelColFL = Wheel(car, "WheelFL", -1);
		movement.WheelColRR = Wheel(car, "WheelRR", 1);
		movement.WheelColRL = Wheel(car, "WheelRL", -1);
		movement.NewGUI = Skin("NewGUI", 12);
		movement.failbackgrnd = Placeholder("failbackgrnd");
		movement.Completebackgrnd = Placeholder("Completebackgrnd");
		movement.pausedbackground = Placeholder("pausedbackground");
		movement.AntiRoll = 5000;
		car.AddComponent<CollisionsCript>();
		// Odd scenes get the alpha surface, so both of the road's materials are seen in play.
		GameObject marker = new GameObject("marker");
		MarkerScript road = marker.AddComponent<MarkerScript>();
		road.objectScript.materialType = Application.loadedLevel % 2;
		road.objectScript.surfaceOpacity = 0.5f;
		GameObject surface = new GameObject("surface");
		// The surface hangs under the marker that carries its road settings.
		surface.transform.parent = marker.transform;
		surface.AddComponent<Renderer>();
		surface.AddComponent<SurfaceScript>();
		new GameObject("logic").AddComponent<LevelLogics>();
	}

	static WheelCollider Wheel(GameObject car, string name, float x){
		GameObject wheel = new GameObject(name);
		wheel.transform.parent = car.transform;
		wheel.transform.position = new Vector3(x, 0, 0);
		WheelCollider collider = wheel.AddComponent<WheelCollider>();
		// A radius of 0.4 and a suspension distance of 0.2 are what the tests' ground hits are
		// measured from.
		collider.radius = 0.4f;
		collider.suspensionDistance = 0.2f;
		return collider;
	}

	/// <summary>
	/// Textures carry only a name, which is what GUI.DrawTexture records.
	/// </summary>
	static Texture2D Placeholder(string name){ return new Texture2D { name = name }; }

	static GUISkin Skin(string name, int count){
		return new GUISkin { name = name, customStyles = Enumerable.Range(0, count).Select(i => new GUIStyle { name = name + "[" + i + "]" }).ToArray() };
	}
}
