// Stand-in for the road tool's marker, which SurfaceScript reads: only the settings it reads.
using UnityEngine;

public class MarkerScript : MonoBehaviour {
	public MarkerSettings objectScript = new MarkerSettings();
}

public class MarkerSettings {
	public int materialType;
	public float surfaceOpacity;
}
