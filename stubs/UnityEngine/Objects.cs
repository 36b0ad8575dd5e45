// Stand-in for the Unity engine: the objects, components and assets that src/ uses.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original){
			Object copy = (Object)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			return copy;
		}
		/// <summary>
		/// Unlike Unity, which also accepts a GameObject, this casts to Component, so passing a
		/// GameObject throws InvalidCastException.
		/// </summary>
		public static void DontDestroyOnLoad(Object target){
			((Component)target).gameObject.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component {
			foreach(Component component in components)
				if(component is T found)
					return found;
			return null;
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message){
			System.Console.WriteLine(message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
		/// <summary>
		/// Always world up here, whatever the rotation, unlike Unity's transform.up.
		/// </summary>
		public Vector3 up { get { return new Vector3(0, 1, 0); } }
		/// <summary>
		/// Only subtracts the position and ignores rotation and scale, unlike Unity.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 point){ return point - position; }
	}

	public class Rigidbody : Component {
		public Vector3 centerOfMass;
		public float drag;
		public Vector3 velocity;
		public readonly List<KeyValuePair<Vector3, Vector3>> forces = new List<KeyValuePair<Vector3, Vector3>>();

		/// <summary>
		/// Only records the force and its point; nothing moves, unlike Unity.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position){
			forces.Add(new KeyValuePair<Vector3, Vector3>(force, position));
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public float pitch = 1;
		public void Play(){ isPlaying = true; }
		public void Pause(){ isPlaying = false; }
	}

	public class Collider : Component {
	}

	public struct WheelHit {
		public Vector3 point;
	}

	public class WheelCollider : Collider {
		public float motorTorque;
		public float brakeTorque;
		public float rpm;
		public float radius;
		public float suspensionDistance;
		public WheelHit? ground;

		public bool GetGroundHit(out WheelHit hit){
			hit = ground.GetValueOrDefault();
			return ground.HasValue;
		}
	}

	public class Collision {
		public Collider collider;
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	public class Material : Object {
		public Color color;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class AudioClip : Object {
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public class GUIStyle {
		public string name = "";
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public float fixedWidth;
	}

	public class GUIStyleState {
		public Color textColor;
	}
}
