// Stand-in for the Unity engine: the value types that src/ uses.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point){
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
		/// <summary>
		/// Prints x,y widthxheight with no decimals, unlike Unity's labelled form.
		/// </summary>
		public override string ToString(){ return string.Format("{0:0},{1:0} {2:0}x{3:0}", x, y, width, height); }
	}

	public struct Touch {
		public Vector2 position;
	}

	public static class Mathf {
		public static float Abs(float f){ return System.Math.Abs(f); }
	}

	public enum KeyCode { Escape }

	public enum TextAnchor { UpperCenter }
}
